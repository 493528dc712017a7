/*
 * Forwards focus loss to UIBehaviorProgressTracker, which adds elapsed time to the persisted total
 * only while tracking.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;

namespace BravoNor.CopernicusEvents
{
    public class UIBehaviorHandleFocusLostCommand : HeroesCommand
    {
        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { private get; set; }

        public override void Execute()
        {
            UIBehaviorProgressTracker.HandleFocusLost();
        }
    }
}
