/*
 * Handles the return from a finished PvE game. During the first-time-user progression, it builds a
 * screen with the PvE game screen builder and replaces the whole screen stack with it. Otherwise,
 * it pops back to the progression screen for the player's faction. If that screen is not on the
 * stack, it pops one screen and dispatches the headquarters signal for that faction instead.
 */
using BravoNor.Engine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Progression;

namespace BravoNor.Game
{
	public class ReplayPveGameCommand : HeroesCommand
	{
		[Inject]
		public GameConfig GameConfig { private get; set; }
		
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }
		
		[Inject]
		public ProgressionUtility ProgressionUtility { private get; set; }
		
		[Inject]
		public PVEGameLoadableScreenBuilder ScreenBuilder { private get; set; }
		
		[Inject]
		public ShowPlantHeadQuartersSignal ShowPlantHeadQuartersSignal { private get; set; }
		
		[Inject]
		public ShowZombieHeadQuartersSignal ShowZombieHeadQuartersSignal { private get; set; }
		
		public override void Execute()
		{
			if (ProgressionUtility.InFtueProgression())
			{
				LoadableScreen nextScreen = ScreenBuilder.BuildScreen();
				ScreenLoader.PopAllAndShow(nextScreen);
			}
			else
			{
				try
				{
					// The screen name depends on the faction. A screen that is missing from the
					// stack throws, and the catch below handles that case.
					ScreenLoader.PopToScreen(GetProgressionScreenName());
				}
				catch (ScreenNotFoundOnStackException)
				{
					ScreenLoader.PopScreen();
					
					// Any faction other than Plants goes to the zombie headquarters.
					if (GameConfig.PlayerSelectionData.Faction == FactionType.Plants)
					{
						ShowPlantHeadQuartersSignal.Dispatch();
					}
					else
					{
						ShowZombieHeadQuartersSignal.Dispatch();
					}
				}
			}
		}

		private string GetProgressionScreenName()
		{
			return GameConfig.PlayerSelectionData.Faction == FactionType.Plants ? "PlantProgression" : "ZombieProgression";
		}
	}
}
