/*
 * Marks the GameStarts funnel step complete through the one-argument overload, which reports no
 * action taken and subtype 0. The tracker ignores the call if that step or a later one is already
 * recorded.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;

namespace BravoNor.Progression
{
    public class CompleteGameStartsFunnelEvent : TimedCommand
    {
        [Inject] public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        protected override void OnExecute()
        {
            FunnelProgressTracker.CompleteEvent(CopernicusFunnelEventsVersionThree.GameStarts);
        }
    }
}
