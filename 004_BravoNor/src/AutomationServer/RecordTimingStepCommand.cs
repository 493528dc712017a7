/*
 * Records a timing milestone when the command runs. Each subclass fixes which step it records by
 * passing an enum value to the base constructor, and the recorder comes from injection.
 */
using BravoNor.Application;

namespace BravoNor.AutomationServer
{
    public abstract class RecordTimingStepCommand : HeroesCommand
    {
        /// <summary>
        /// Set once by the subclass constructor and passed unchanged to the recorder on each
        /// Execute.
        /// </summary>
        private readonly TimingStep Step;

        [Inject]
        public AutomationTimeRecorder TimeRecorder { private get; set; }

        protected RecordTimingStepCommand(TimingStep step)
        {
            Step = step;
        }

        public override void Execute()
        {
            TimeRecorder.RecordTimingStep(Step);
        }
    }

    /// <summary>
    /// The three subclasses differ only in the step they record.
    /// </summary>
    public class FirstCommandTimingStepCommand : RecordTimingStepCommand
    {
        public FirstCommandTimingStepCommand() : base(TimingStep.FirstCommand) {}
    }

    public class GameStartTimingStepCommand : RecordTimingStepCommand
    {
        public GameStartTimingStepCommand() : base(TimingStep.GameStart) {}
    }

    public class GameEndTimingStepCommand : RecordTimingStepCommand
    {
        public GameEndTimingStepCommand() : base(TimingStep.GameEnd) {}
    }
}
