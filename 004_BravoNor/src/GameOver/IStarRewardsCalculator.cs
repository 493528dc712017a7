/*
 * Read-only results of a star reward calculation: the previous rank data, rank and tier flags, and
 * star counts.
 */
using BravoNor.Game;
using BravoNor.PVP;

namespace BravoNor.GameOver
{
    public interface IStarRewardsCalculator
    {
        PvpRankProfileData PreviousData { get; }
        bool WillRankUp { get; }
        bool WillTierUp { get; }
        int StarsToGain { get; }
        int StreakStarsToGain { get; }
    }
}
