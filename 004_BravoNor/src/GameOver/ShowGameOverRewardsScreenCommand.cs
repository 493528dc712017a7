/*
 * Fills the injected RewardsLoadableScreen with the silver amount from Rewards, the translated
 * title and the silver increase animation signal, then has the ScreenLoader replace the current
 * screen with the rewards prefab. The fields are set before ReplaceScreenAsync so that
 * PrefabInstantiated has them to copy onto the view.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;
using BravoNor.Utilities;

namespace BravoNor.GameOver
{
	public class ShowGameOverRewardsScreenCommand : HeroesCommand
	{
		[Inject]
		public Rewards Rewards {private  get; set; }
		[Inject]
		public string TitleLocKey {private  get; set; }
		[Inject]
		public RewardsLoadableScreen Screen { private  get; set; }
		[Inject]
		public ScreenLoader ScreenLoader { private  get; set; }
		[Inject]
		public LocalizationMapper LocalizationMapper {private  get; set; }
		[Inject]
		public AnimateSilverIncreaseSignal AnimateSilverIncreaseSignal {private  get; set; }

		public override void Execute ()
		{
			Screen.RewardAmt = Rewards.Silver;
			Screen.RewardsTitle = LocalizationMapper.TranslateString (TitleLocKey);
			Screen.AnimateIncreaseSignal = AnimateSilverIncreaseSignal;

			Screen.Name = "GameOverRewards";
			Screen.PrefabPaths.Add ("Prefabs/UI/GameOverRewardsScreen");
			// The top HUD shows silver and gem counts but disallows interaction, and the
			// transition fades.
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
