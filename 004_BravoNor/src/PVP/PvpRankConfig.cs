using System.Collections.Generic;

namespace BravoNor.PVP
{
    /// <summary>
    /// The PvP ladder: tiers in order, each holding numRanks ranks, with rank 1 the first rank of
    /// the first tier. A rank past the last tier belongs to the last tier.
    /// </summary>
    public class PvpRankConfig
    {
        private readonly List<PvpTierConfig> Tiers;

        public PvpRankConfig(List<PvpTierConfig> tiers)
        {
            Tiers = tiers ?? new List<PvpTierConfig>();
        }

        public int GetTierIndex(int rank)
        {
            int lastRankOfTier = 0;
            for (int i = 0; i < Tiers.Count; i++)
            {
                lastRankOfTier += Tiers[i].numRanks;
                if (rank <= lastRankOfTier)
                {
                    return i;
                }
            }

            return Tiers.Count - 1;
        }

        public PvpTierConfig GetTierConfig(int rank)
        {
            return Tiers[GetTierIndex(rank)];
        }

        public bool IsMaxTier(int rank)
        {
            return GetTierIndex(rank) == Tiers.Count - 1;
        }
    }
}
