/*
 * Updates the player's PvE Elo after a match. The opponent rating is the player's own plus the AI
 * bonus from the difficulty config for that rating. The K value switches from the initial to the
 * certain value once the player is past the provisional period. The Elo change is scaled by the
 * current node's EloGainMultiplier, dispatched together with the old rating, passed to
 * UserService.Tag, and saved.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Game;
using BravoNor.Common;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Progression
{
    public class UpdatePvEEloExecutable : MatchResultExecutable
    {
        [Inject]
        public UserService UserService { private get; set; }
        [Inject]
        public EloCalculator EloCalculator { private get; set; }
        [Inject]
        public GatsClientInterface GatsClient { private get; set; }
        [Inject]
        public DynamicDifficultyDataService DynamicDifficultyDataService { private get; set; }
        [Inject]
        public CurrentNodeConfigGrabber Grabboid { private get; set; }
        [Inject]
        public RecordPveEloUpdateSignal RecordPveEloUpdateSignal { private get; set; }

        public void Execute(MatchResult result)
        {
            NodeConfig nodeConfig = Grabboid.GrabCurrentConfig();

            int playerElo = UserService.GetTagValue(UserTag.PvEPlayerElo);
            int opponentElo = GetOpponentElo(playerElo);
            int k = DetermineKValueForUser();
            int newPlayerElo = EloCalculator.CalculatePlayerElo(playerElo, opponentElo, k, result);
            // The cast truncates toward zero: a raw change of 3 with multiplier 0.5 gives 1, and a
            // change of -3 gives -1.
            int playerEloDelta = (int)((newPlayerElo - playerElo) * nodeConfig.EloGainMultiplier);
            RecordPveEloUpdateSignal.Dispatch(playerElo, playerEloDelta);
            // Tag receives the scaled delta, not the new total.
            UserService.Tag(UserTag.PvEPlayerElo, playerEloDelta);

            UserService.Save();
        }

        private int GetOpponentElo(int currentElo)
        {
            DynamicDifficultyConfig config = DynamicDifficultyDataService.GetDifficultyConfig(currentElo);
            int opponentElo = currentElo + config.AiEloBonus;
            return opponentElo;
        }

        private int DetermineKValueForUser()
        {
            int cumulativeCompletedBattles = UserService.GetTagValue(UserTag.CumulativeAiCompleted) + UserService.GetTagValue(UserTag.LifetimePvpGames);
            int provisionalPeriodStartBattle = UserService.GetTagValue(UserTag.ProvisionalPeriodStartBattle);
            // Example: 60 completed battles with the period started at battle 10 gives 50. With a
            // period length of 43 that is more, so the certain K is used; exactly 43 still uses
            // the initial K.
            int completedBattlesSinceProvisionalPeriodStart = cumulativeCompletedBattles - provisionalPeriodStartBattle;

            // Each value is read by key from the Gats client, with 150, 70 and 43 passed alongside
            // the keys.
            int initialEloKValue = GatsClient.GetIntegerProperty("InitialEloKValue", 150);
            int certainEloKValue = GatsClient.GetIntegerProperty("CertainEloKValue", 70);
            int pveProvisionPeriodLength = GatsClient.GetIntegerProperty("PvEProvisionPeriodLength", 43);

            return completedBattlesSinceProvisionalPeriodStart > pveProvisionPeriodLength
                ? certainEloKValue
                : initialEloKValue;
        }
    }
}
