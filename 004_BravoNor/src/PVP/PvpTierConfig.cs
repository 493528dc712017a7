using System;

namespace BravoNor.PVP
{
    /// <summary>
    /// One tier of the PvP ladder as read from the PvpRankConfig JSON: how many ranks it holds,
    /// the stars needed to rank up within it and the stars a loss adds (zero or negative).
    /// </summary>
    [Serializable]
    public class PvpTierConfig
    {
        public int numRanks;
        public int rankUpStars;
        public int starsPerLoss;
    }
}
