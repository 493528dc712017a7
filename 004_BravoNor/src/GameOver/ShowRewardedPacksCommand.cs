/*
 * Configures the injected PrefabListLoadableScreen with the pack-rewards prefab and a fading
 * transition. The top HUD shows silver and gem counts, hides the chat icon and disallows
 * interaction. It then replaces the current screen with it.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.GameOver
{
	public class ShowRewardedPacksCommand : HeroesCommand
	{
		[Inject]
		public PrefabListLoadableScreen Screen { private  get; set; }
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		public const string GAME_OVER_PACK_REWARDS_PREFAB_PATH = "Prefabs/UI/GameOverPackRewardsScreen";

		public override void Execute ()
		{
			// Parameters are set first so the screen is fully configured when handed to the
			// loader.
			SetScreenParameters ();
			ScreenLoader.ReplaceScreenAsync(Screen);
		}

		private void SetScreenParameters()
		{
			Screen.Name = "GameOverPackRewards";
			Screen.PrefabPaths.Add (GAME_OVER_PACK_REWARDS_PREFAB_PATH);
			Screen.ScreenConfig = new ScreenConfig {
				HudConfig = new TopHudConfig {
					ShowChatIcon = false,
					ShowSilverCount = true,
					ShowGemCount = true,
					DisallowInteraction = true
				},
				UseFade = true
			};
		}
	}
}
