/*
 * Records a win on the streak updater the factory creates. For matches that are not PvP, it also
 * tags the user with the plant or zombie total-PvE-wins tag and a value of 1, then saves.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Identity;
using BravoNor.Engine.Data;

namespace BravoNor.Draper
{
	public class RecordWinForDraperCommand : HeroesCommand
	{
		[Inject] public UserService UserService { private get; set; }
		[Inject] public GameModel GameModel { private get; set; }
		[Inject] public ConsecutiveWinLossUpdaterFactory ConsecutiveWinLossUpdaterFactory { private get; set; } 
		[Inject] public MatchType MatchType { private get; set; } 

		public override void Execute()
		{
			ConsecutiveWinLossUpdaterInterface consecutiveWinLossUpdater = ConsecutiveWinLossUpdaterFactory.CreateConsecutiveWinLossUpdater();
			consecutiveWinLossUpdater.RecordWin();
			if( !MatchType.IsPvp())
			{
				RecordTotalPvEWinsForFaction();
			}
		}

		private void RecordTotalPvEWinsForFaction()
		{
			// The faction comes from GameModel.IsLocalPlayerPlants at the time the command runs.
			UserTag tag = DidPlayAsPlants ? UserTag.TotalPlantPvEWins : UserTag.TotalZombiePvEWins;
			UserService.Tag(tag, 1);
			UserService.Save();
		}

		private bool DidPlayAsPlants
		{
			get { return GameModel.IsLocalPlayerPlants(); }
		}
	}
}
