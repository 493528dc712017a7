/*
 * After a PvP match, stores the current UTC time from DateTimeFactory as the LastPvpGamePlayed
 * date and saves the user data; other match types change nothing.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.Utilities;

namespace BravoNor.Draper
{
	public class RecordLastPvpDateForDraperCommand : HeroesCommand
	{
		[Inject] public DateTimeFactory DateTimeFactory { private get; set; }
		[Inject] public UserService UserService { private get; set; }
		[Inject] public MatchType MatchType { private get; set; }

		public override void Execute()
		{
			if (MatchType.IsPvp()) {
				var utcNow = DateTimeFactory.UtcNow();
				UserService.SetDate(NamedDates.LastPvpGamePlayed, utcNow);
				UserService.Save();
			}
		}
	}
}
