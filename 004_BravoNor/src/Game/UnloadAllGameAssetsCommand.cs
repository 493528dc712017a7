/*
 * Unloads assets for every mapped view and then for the boards. Card views unload card assets,
 * player views unload their hero, and any other view is skipped.
 */
using strange.extensions.command.impl;

namespace BravoNor.Game
{
	public class UnloadAllGameAssetsCommand : Command
	{
		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		[Inject]
		public CardAssetUnloader CardUnloader { private get; set; }

		[Inject]
		public HeroAssetUnloader HeroUnloader { private get; set; }

		[Inject]
		public BoardAssetUnloader BoardUnloader { private get; set; }

		public override void Execute()
		{
			UnloadMappedViews();
			UnloadBoards();
		}

		private void UnloadBoards()
		{
			BoardUnloader.UnloadBoards();
		}

		private void UnloadMappedViews()
		{
			var views = ViewMap.GetAllViews();
			foreach (var view in views)
			{
				UnloadView(view);
			}
		}

		private void UnloadView(ViewObject view)
		{
			if (view is CardView) 
			{
				var cardView = (CardView)view;
				CardUnloader.UnloadAssets(cardView);
				return;
			}

			// Views that are neither cards nor players have no assets to unload here.
			if (!(view is PlayerView)) 
			{
				return;
			}

			var playerView = (PlayerView)view;
			var heroView = playerView.GetHeroView();
			HeroUnloader.UnloadHero(heroView);
		}
	}
}
