/*
 * Tears down an in-progress search when the player dismisses matchmaking. It clears the
 * matchmaking flag on the shared PvpModel, records a cancel event on the match progress tracker,
 * stops the Copernicus tracking begun at start, and then asks the matchmaking client to cancel.
 */
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;
using MatchmakingViewDismissedAfterErrorSignal = BravoNor.PVP.MatchmakingViewDismissedAfterErrorSignal;

namespace BravoNor.Matchmaking
{
    public class MatchMakingDismissedCommand : HeroesCommand
    {
        [Inject]
        public IMatchmakingClient MatchmakingClient { private get; set; }

        [Inject]
        public CopernicusGameplayMatchmakingTracker CopernicusGameplayMatchmakingTracker { private get; set; }

        [Inject]
        public PvPMatchProgressTracker PvPMatchProgressTracker { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }
        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }
        
        public override void Execute()
        {
            ChannelLogger.LogDebug("PVP", "MatchMakingDismissedCommand.Execute");
            // The flag is cleared first, so it is already false while the trackers and the client
            // run their cancel steps.
            PvpModel.IsCurrentlyMatchmaking = false;
            PvPMatchProgressTracker.Send(PvPMatchProgressMetricsEvent.MatchMakingCancel);
            CopernicusGameplayMatchmakingTracker.CancelTracking();
            MatchmakingClient.CancelMatchmaking();
        }
    }
}
