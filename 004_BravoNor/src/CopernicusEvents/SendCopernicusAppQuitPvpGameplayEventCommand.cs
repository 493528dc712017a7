/*
 * Sends a PvP gameplay metric marking a match that ended because the app was quit, using the match
 * id saved in local data. If no id is stored, nothing happens. Otherwise the base payload, minus
 * the excluded fields, gets the match id and the quit state added, is sent to Gameplay_PvP, and
 * then the stored id is blanked and persisted so the same match is not reported again.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.LocalDataStore;
using BravoNor.Utilities;

namespace BravoNor.CopernicusEvents
{
    public class SendCopernicusAppQuitPvpGameplayEventCommand : HeroesCommand
    {
        private static readonly string[] ExcludedFields = {
            "TransactionCount",
            "OSVersion",
            "HardwareVersion",
            "Connected",
            "LifetimeGames",
            "FUEComplete"
        };
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }
        [Inject]
        public CopernicusClient CopernicusClient { private get; set; }

        public override void Execute()
        {
            var localData = LocalDataProvider.GetLocalData();
            var matchId = localData.LastKnownPvpMatchId;
            if (string.IsNullOrEmpty(matchId))
            {
                return;
            }
            // Sending comes before wiping, so if sending throws, the id stays stored.
            SendData(matchId);
            WipePersistedLocalData();
        }

        private void WipePersistedLocalData()
        {
            // Setting the id to empty makes the next Execute return early.
            LocalDataProvider.GetLocalData().LastKnownPvpMatchId = string.Empty;
            LocalDataProvider.PersistLocalData();
        }

        private void SendData(string matchId)
        {
            var payload = CopernicusClient.GetBasePayload().ExceptKeys(ExcludedFields);
            payload.Add("MatchID", matchId);
            payload.Add("EndOfGameStateString", CopernicusGameplayEndOfGameState.QuitApp.ToString());
            CopernicusClient.SendMetric("Gameplay_PvP", payload);
        }
    }
}
