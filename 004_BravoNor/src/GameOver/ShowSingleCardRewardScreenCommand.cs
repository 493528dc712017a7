/*
 * Shows the single-card reward screen. It gives the SingleCardRewardLoadableScreen the injected
 * card id and a title chosen by reward screen type, which the screen applies to its view once the
 * prefab is instantiated. It then replaces the current screen with a fading transition.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;
using BravoNor.Utilities;

namespace BravoNor.GameOver
{
	public class ShowSingleCardRewardScreenCommand : HeroesCommand
	{
		[Inject]
		public int CardId {private  get; set; }
		[Inject]
		public SingleCardRewardScreenType SingleCardRewardScreenType {private  get; set; }
		[Inject]
		public LocalizationMapper LocalizationMapper {private  get; set; }
		[Inject]
		public ScreenLoader ScreenLoader { private  get; set; }
		[Inject]
		public SingleCardRewardLoadableScreen Screen { private  get; set; }

		public override void Execute ()
		{
			Screen.CardId = CardId;
			Screen.Title = TitleForType ();
			Screen.Name = "SingleCardRewardScreen";
			Screen.PrefabPaths.Add ("Prefabs/UI/SingleCardRewardScreen");
			Screen.ScreenConfig = new ScreenConfig {
				UseFade = true
			};
			ScreenLoader.ReplaceScreenAsync (Screen);

		}

		/// <summary>
		/// Win and Loss map to their localized titles, and any other type yields an empty title
		/// instead of a translation.
		/// </summary>
		private string TitleForType()
		{
			switch (SingleCardRewardScreenType)
			{
				case SingleCardRewardScreenType.Loss:
					return LocalizationMapper.TranslateString ("GAMEOVER_REWARD_TITLE_FOR_LOSS");
				case SingleCardRewardScreenType.Win:
					return LocalizationMapper.TranslateString ("GAMEOVER_REWARD_TITLE_FOR_WIN");
				default:
				return string.Empty;
			}
		}
	}
}
