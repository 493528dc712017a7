/*
 * Starts a PvP search. It refreshes the player's selection data in the shared PvpModel, begins
 * both match trackers, and sends a ping tagged with the session and the start event. It then asks
 * either the challenge client or the open matchmaking client to search.
 */
using Lanronix.Copernicus;
using BravoNor.Application;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Networking;
using MatchmakingStartSignal = BravoNor.Matchmaking.MatchmakingStartSignal;

namespace BravoNor.Matchmaking
{
    public class MatchmakingStartCommand : HeroesCommand
    {
        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public IMatchmakingClient MatchmakingClient { private get; set; }

        [Inject]
        public IChallengeMatchmakingClient ChallengeMatchmakingClient { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public CopernicusGameplayMatchmakingTracker CopernicusMatchmakingTracker { private get; set; }

        [Inject]
        public PvPMatchProgressTracker PvPMatchProgressTracker { private get; set; }

        [Inject]
        public Pinger PingTracker { private get; set; }

        [Inject]
        public SamplingKeyProvider SamplingKeyProvider { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        public override void Execute()
        {
            // The model data is filled before either client is called, so PvpModel is current when
            // the search request goes out.
            SetPvpModelData();
            StartTracking();
            FindMatch();
        }

        private void FindMatch()
        {
            // Challenge mode targets the player in PvpModel.OpponentPlayerId; every other mode
            // goes through the open matchmaking search.
            if (PvpModel.Mode == PvpMode.Challenge)
                ChallengeMatchmakingClient.CreateChallengeAsync(PvpModel.OpponentPlayerId);
            else
                MatchmakingClient.FindMatchAsync();
        }

        private void StartTracking()
        {
            CopernicusMatchmakingTracker.BeginTracking();
            // BeginTracking runs before SessionGuid is read for the ping stats below.
            PvPMatchProgressTracker.BeginTracking();
            // These stats ride on the next ping result; a repeated key replaces the queued value.
            PingTracker.AdditionalStats("PvPSessionID", PvPMatchProgressTracker.SessionGuid);
            PingTracker.AdditionalStats("Event", PvPMatchProgressMetricsEvent.MatchMakingStart.ToString());
            // On a successful ping, the queued stats are merged into its result. After a failed
            // ping they stay queued for the next one.
            PingTracker.Ping();
        }

        private void SetPvpModelData()
        {
            var localData = LocalDataProvider.GetLocalData();
            // Player data is reset first. The GameConfig selection data is then assigned, and the
            // sampling key and the local usage-sharing flag are written onto it.
            PvpModel.ResetPlayerData();
            PvpModel.PlayerSelectionData = GameConfig.PlayerSelectionData;
            PvpModel.PlayerSelectionData.TrackingSamplingKey = SamplingKeyProvider.GetSamplingKey();
            PvpModel.PlayerSelectionData.IsTracked = localData.EnableUsageSharing;
        }
    }
}
