using BravoNor.Engine;
using BravoNor.Common;

namespace BravoNor.Game
{
    //This class takes a record, processes/behaves the record based on the record type, and sends the record to other signalrecordexecutors
    public class SignalRecordRouter : RecordExecutor
    {
        [Inject(ExecutableFactoryKeys.Main)]
        public ExecutableFactory Factory { private get; set; }

        [Inject(ExecutableFactoryKeys.Delay)]
        public ExecutableFactory DelayFactory { private get; set; }

        [Inject(GameEventRecordProcessorKeys.PreAnimation)]
        public GameEventRecordProcessor PreAnimationGameEventsProcessor { private get; set; }

        [Inject(GameEventRecordProcessorKeys.PostAnimation)]
        public GameEventRecordProcessor PostAnimationGameEventsProcessor { private get; set; }

        [Inject]
        public HistoryProcessorModel Model { private get; set; }

        /// <summary>
        /// A null record is ignored, and none of the processors run for it.
        /// </summary>
        public void Execute(Record record)
        {
            if (record != null)
            {
                ProcessRecord(record);
            }
        }

        //Note: there are two types of misaligned records:
        //1) Records with older request IDs are associated to a plays still in the queue. They are ok to animate regardless of if they are processed or not.
        //2) Records with newer request IDs that cause confusion are associated with plays that have been resolved differently on the frontend.
        //In case 2 we need to ensure that these records are not animated to avoid misleading the user.
        //We ensure this by requiring the state update (containing the actual resolution of all the play) has arrived before acting on it.
        //The state updated is indicated as processed by the History processor.
        private void ProcessRecord(Record record)
        {
            // Pre-animation events always run, even for records the history processor already
            // marked as processed.
            PreAnimationGameEventsProcessor.ProcessRecord(record);

            // Animation, post-animation events and the delay step are all skipped for processed
            // records, as the note above explains.
            if (!Model.IsRecordProcessed(record))
            {
                Executable executable = Factory.CreateExecutable(record);
                executable.Execute(record);

                // Runs after the main executable, so post-animation events follow the animation,
                // then the delay comes last.
                PostAnimationGameEventsProcessor.ProcessRecord(record);

                Executable delayExecutable = DelayFactory.CreateExecutable(record);
                delayExecutable.Execute(record);
            }
        }
    }
}
