/*
 * Has the funnel tracker add the elapsed stopwatch time to the stored total when focus is lost.
 */
using BravoNor.Application;

namespace BravoNor.Progression
{
    public class FunnelHandleFocusLostCommand : HeroesCommand
    {
        [Inject] public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public override void Execute()
        {
            FunnelProgressTracker.HandleFocusLost();
        }
    }
}
