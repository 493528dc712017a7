using BravoNor.GameOver;

namespace BravoNor.PVP
{
    /// <summary>
    /// Holds the rank-up and tier-up Rewards for other code to set and read; it has no logic of its
    /// own.
    /// </summary>
    public class PvpRewardsService
    {
        public Rewards RankUpRewards { get; set; }
        public Rewards TierUpRewards { get; set; }
    }
}
