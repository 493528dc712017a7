/*
 * Builds the PVP history attributes for the Draper attribute provider interface. All three values
 * come from the user's LifetimePvpGames tag. Each value is converted with ToString, so the flag
 * becomes "True" or "False" and the counts become decimal strings.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Draper
{
	public class PvpHistoryDraperAttributesProvider : DraperAttributesProviderInterface
	{
		[Inject] public UserService UserService { private get; set; }

		public virtual Dictionary<string, string> GetAttributes()
		{
			var result = new Dictionary<string, string>();
			result.Add("PvPPlayer", GetHasUserPlayedPvpBefore().ToString());
			result.Add("TotPvPPlayed", GetTotalPvpGamesPlayed().ToString());
			result.Add("TotPvPCasual", GetTotalCasualPvpGamesPlayed().ToString());

			return result;
		}

		private bool GetHasUserPlayedPvpBefore()
		{
			// True only when the count is 1 or more, so a count of 0 or below gives false.
			return 0 < UserService.GetTagValue(UserTag.LifetimePvpGames);
		}

		private int GetTotalPvpGamesPlayed()
		{
			return UserService.GetTagValue(UserTag.LifetimePvpGames);
		}

		private int GetTotalCasualPvpGamesPlayed()
		{
			return UserService.GetTagValue(UserTag.LifetimePvpGames);
		}
	}
}
