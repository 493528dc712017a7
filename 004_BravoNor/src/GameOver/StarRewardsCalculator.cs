/*
 * Compares a player's current and previous PvP rank data on construction. It exposes whether the
 * rank and tier changed, how many regular stars were gained, and how many came from a streak.
 */
using BravoNor.PVP;

namespace BravoNor.GameOver
{
	public class StarRewardsCalculator : IStarRewardsCalculator
	{
		public StarRewardsCalculator(PvpRankProfileData currentData, PvpRankProfileData previousData)
		{
			PreviousData = previousData;
			WillRankUp = currentData.CurrentRank != previousData.CurrentRank;
			// A tier change is counted only when the rank changed as well.
			WillTierUp = WillRankUp && currentData.TierName != previousData.TierName;
			CalculateStarsToGain (currentData, previousData);
		}

		public PvpRankProfileData PreviousData { get; private set; }
		public bool WillRankUp { get; private set; }
		public bool WillTierUp { get; private set; }
		public int StarsToGain { get; private set; }
		public int StreakStarsToGain {get; private set;}

		void CalculateStarsToGain(PvpRankProfileData currentData, PvpRankProfileData previousData)
		{
			if (WillRankUp) {
				// On rank up, the gain is the stars left in the old rank plus those earned in the
				// new one. For example, previous 3 of 5 and current 2 gives 2 + (5 - 3) = 4.
				StarsToGain = currentData.CurrentStars + (previousData.TotalStarsInRank - previousData.CurrentStars);
			} else {
				StarsToGain = currentData.CurrentStars - previousData.CurrentStars;
			}

			// Streak stars are split out only on a net gain: 4 with 1 streak star becomes 3
			// regular plus 1 streak. With zero or fewer stars, StreakStarsToGain stays 0.
			if (StarsToGain > 0) {
				StarsToGain -= currentData.StreakStars;
				StreakStarsToGain = currentData.StreakStars;
			}
		}
	}
}
