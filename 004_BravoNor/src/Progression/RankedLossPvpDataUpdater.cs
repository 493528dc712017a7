/*
 * Applies a ranked loss: adds the tier's star change for the current rank, keeps stars at zero or
 * above, saves the data, and clears pending rank-up and tier-up rewards.
 */
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.PVP;

namespace BravoNor.Progression
{
    public class RankedLossPvpDataUpdater : IExecutable
    {
        [Inject]
        public PvpDataService PvpDataService { private get; set; }
        [Inject]
        public PvpRewardsService PvpRewardsService { private get; set; }
        [Inject]
        public TierDataProvider TierDataProvider { private get; set; }

        public void Execute()
        {
            PvpData clonedData = CloneCurrentPvpData();
        
            // The tier value is added, not subtracted. Example: 1 star plus a value of -2 gives
            // -1, which the check below sets to 0.
            clonedData.Stars += TierDataProvider.GetStarLossForRank(clonedData.Rank);

            if (clonedData.Stars < 0)
            {
                clonedData.Stars = 0;
            }

            PvpDataService.UpdatePvpData(clonedData);
            PvpRewardsService.RankUpRewards = null;
            PvpRewardsService.TierUpRewards = null;
        }

        private PvpData CloneCurrentPvpData()
        {
            var data = PvpDataService.GetPvpData();

            return data.Clone();
        }
    }
}
