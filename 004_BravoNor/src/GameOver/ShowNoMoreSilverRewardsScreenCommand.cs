/*
 * Loads the earned-all-silver prefab into the injected PrefabListLoadableScreen and replaces the
 * current screen with it. The transition fades, and the top HUD shows silver and gem counts while
 * disallowing interaction.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.GameOver
{
	public class ShowNoMoreSilverRewardsScreenCommand : HeroesCommand
	{
		public ShowNoMoreSilverRewardsScreenCommand ()
		{

		}
		[Inject]
		public ScreenLoader ScreenLoader {private  get; set; }
		[Inject]
		public PrefabListLoadableScreen Screen { private  get; set; }

		public override void Execute ()
		{
			Screen.PrefabPaths.Add ("Prefabs/UI/EarnedAllSilverScreen");
			Screen.Name = "EarnedAllSilver";
			Screen.ScreenConfig = new ScreenConfig {
				HudConfig = new TopHudConfig {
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
