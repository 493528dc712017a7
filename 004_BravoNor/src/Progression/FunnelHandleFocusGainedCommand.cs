/*
 * Has the funnel tracker take a new stopwatch snapshot when the app regains focus.
 */
using BravoNor.Application;

namespace BravoNor.Progression
{
    public class FunnelHandleFocusGainedCommand : HeroesCommand
    {
        [Inject] public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public override void Execute()
        {
            FunnelProgressTracker.HandleFocusGained();
        }
    }
}
