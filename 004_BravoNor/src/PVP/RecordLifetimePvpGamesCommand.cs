/*
 * Tags the user with LifetimePvpGames and the value 1 when the injected match type is PvP; other
 * match types do nothing.
 */
using UnityEngine;
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.PVP {
	public class RecordLifetimePvpGamesCommand : HeroesCommand
	{
		[Inject]
		public UserService UserService { private get; set; }

		[Inject]
		public MatchType MatchType { private get; set; }

		public override void Execute()
		{
			if (MatchType.IsPvp())
			{
				UserService.Tag(UserTag.LifetimePvpGames, 1);
			}
		}
	}
}
