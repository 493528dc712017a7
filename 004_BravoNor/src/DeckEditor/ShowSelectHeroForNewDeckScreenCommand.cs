using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.UI;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// Shows the choice of a hero of the faction for a new deck over the current screen.
	/// </summary>
	public class ShowSelectHeroForNewDeckScreenCommand : HeroesCommand
	{
		[Inject]
		public FactionType FactionType { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public SelectHeroForNewDeckLoadableScreen Screen { private get; set; }

		public override void Execute()
		{
			Screen.FactionType = FactionType;
			Screen.PrefabPaths.Add("Prefabs/UI/SelectHeroForNewDeckScreen");
			Screen.Name = ScreenName.SELECT_HERO_FOR_NEW_DECK;
			Screen.ScreenConfig = new ScreenConfig
			{
				UseFade = true,
				FadeAlpha = ScreenConfig.DarkerFadeAlpha,
				HudConfig = TopHudConfig.HiddenConfig
			};
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
