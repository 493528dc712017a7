/*
 * Looks up a rank's tier in the rank config and returns that tier's starsPerLoss, the star change
 * applied after a loss.
 */
using BravoNor.Core.Data;
using BravoNor.PVP;

namespace BravoNor.Progression
{
    public class TierDataProvider
    {
        [Inject]
        public PvpRankConfigService RankConfigService { private get; set; }

        public virtual int GetStarLossForRank(int rank)
        {
            PvpRankConfig rankConfig = RankConfigService.GetConfig();
            PvpTierConfig tierConfig = rankConfig.GetTierConfig(rank);

            return tierConfig.starsPerLoss;
        }
    }
}
