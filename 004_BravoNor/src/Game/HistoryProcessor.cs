/*
 * Replays the engine's record history in order, passing each record not yet processed to the
 * injected RecordExecutor and then marking it in the shared HistoryProcessorModel. The read
 * position lives in the model rather than here, so a pause stops the loop partway and a later
 * resume picks up at the same index. Once injection finishes, the PostConstruct hook registers
 * ProcessHistory as the model's resume listener.
 */
namespace BravoNor.Game
{
    public class HistoryProcessor
    {
        [Inject]
        public HistoryProcessorModel Model { private get; set; }

        [Inject]
        public Engine.History History { private get; set; }

        [Inject]
        public RecordExecutor SignalRecordExecutor { private get; set; }

        [Inject]
        public Engine.ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public Engine.Utilities.EntityStringFormatter Formatter { private get; set; }

        [PostConstruct]
        public void RegisterForModelUpdates()
        {
            Model.RegisterResumedSignal(this.ProcessHistory);
        }

        public void ProcessHistory()
        {
            if (!Model.CanProcess()) {
                return;
            }

            var history = History.GetRecords();
            for (; Model.CurrentPositionInHistory < history.Count; Model.CurrentPositionInHistory++) {
                var record = history[Model.CurrentPositionInHistory];
                LogRecord(record);
                if (!Model.IsRecordProcessed(record)) {
                    SignalRecordExecutor.Execute(record);
                    Model.MarkRecordAsProcessed(record);
                    // A pause raised while the record was executing exits through break, which
                    // skips the loop increment, so the position stays on this record; on resume it
                    // is logged again but skipped because it is already marked.
                    if (!Model.CanProcess())
                    {
                        break;
                    }
                }
            }
        }

        private void LogRecord(Engine.Record record)
        {
            Engine.ChannelLogger.MessageCreator messageCreator = () => { return record.ToDebugString(Formatter); };
            ChannelLogger.LogDebug("RECS", messageCreator);
        }
    }
}
