/*
 * Forwards focus gain to UIBehaviorProgressTracker, which restarts its stopwatch only while an
 * event is being tracked.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;

namespace BravoNor.CopernicusEvents
{
    public class UIBehaviorHandleFocusGainedCommand : HeroesCommand
    {
        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }

        public override void Execute()
        {
            UIBehaviorProgressTracker.HandleFocusGained();
        }
    }
}
