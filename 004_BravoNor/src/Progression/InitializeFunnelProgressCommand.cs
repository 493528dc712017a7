/*
 * Starts funnel timing during initialization; the tracker method called only takes a stopwatch
 * snapshot.
 */
using BravoNor.Application;

namespace BravoNor.Progression
{
    public class InitializeFunnelProgressCommand : TimedCommand
    {
        [Inject] public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        protected override void OnExecute()
        {
            FunnelProgressTracker.LoadProgressFromPlayerData();
        }
    }
}
