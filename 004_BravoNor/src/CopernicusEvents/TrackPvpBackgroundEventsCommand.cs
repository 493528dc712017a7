/*
 * Sends a PvpBackgroundEvent metric made of the base payload plus the matchmaking ticket as
 * MatchID, sampled with the PvP sampling key provider. For non-PvP match types it sends nothing.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;

namespace BravoNor.CopernicusEvents
{
    public class TrackPvpBackgroundEventsCommand : HeroesCommand
    {
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public MatchType MatchType { private get; set; }
        
        [Inject]
        public PvpSamplingKeyProvider SamplingKeyProvider { private get; set; }
        
        public const string METRICS_TABLE = "PvpBackgroundEvent";
        public const string MATCHID_KEY = "MatchID";

        /// <summary>
        /// Sends the entered background event to Copernicus, adding base and PVP-specific fields.
        /// </summary>      
        public override void Execute()
        {
            if (MatchType.IsPvp())
            {
                var payload = CopernicusClient.GetBasePayload();
                // Add throws if the base payload already contains MatchID.
                payload.Add(MATCHID_KEY, PvpModel.MatchmakingTicket);

                CopernicusClient.SendMetric(METRICS_TABLE, payload, SamplingKeyProvider);
            }
        }
    }
}
