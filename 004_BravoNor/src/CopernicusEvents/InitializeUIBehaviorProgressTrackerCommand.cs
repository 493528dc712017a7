/*
 * Timed command that initializes the injected UI behavior progress tracker when it runs.
 */
using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
    public class InitializeUIBehaviorProgressTrackerCommand : TimedCommand
    {
        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }

        protected override void OnExecute()
        {
            UIBehaviorProgressTracker.Initialize();
        }

    }
}
