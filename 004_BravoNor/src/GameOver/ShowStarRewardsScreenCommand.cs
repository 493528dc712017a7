/*
 * Loads the star rewards prefab into the injected PrefabListLoadableScreen and replaces the
 * current screen with it. The transition fades, and the top HUD shows silver and gems while hiding
 * chat and disallowing interaction.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.GameOver
{
	public class ShowStarRewardsScreenCommand : HeroesCommand
	{
		[Inject]
		public PrefabListLoadableScreen Screen { private  get; set; }
		[Inject]
		public ScreenLoader ScreenLoader { private  get; set; }
		[Inject]
		public StarRewardsScreenVisible StarRewardsScreenVisible { private get; set; }

		public override void Execute ()
		{
			// StarRewardsScreenVisible is handed to the screen before loading so the screen has it
			// when shown.
			Screen.OnVisibleSignal = StarRewardsScreenVisible;
			Screen.Name = "StarRewards";
			Screen.PrefabPaths.Add ("Prefabs/UI/StarRewardsScreen");

			Screen.ScreenConfig = new ScreenConfig {
				HudConfig = new TopHudConfig {
					ShowChatIcon = false,
					ShowSilverCount = true,
					ShowGemCount = true,
					DisallowInteraction = true
				},
				UseFade = true
			};
			ScreenLoader.ReplaceScreenAsync (Screen);
		}
	}
}
