/*
 * Copies the selected hero's AssetId into the player selection data. The hero is found by the
 * selection's HeroId.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Game;

namespace BravoNor.HeroSelect {

	public class FinalizeHeroSelectionCommand : HeroesCommand {

		[Inject]
		public HeroDataService HeroService { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		public override void Execute() {
			var heroConfig = this.HeroService.GetHero(this.GameConfig.PlayerSelectionData.HeroId);
			this.GameConfig.PlayerSelectionData.HeroAssetId = heroConfig.AssetId;
		}
	}
}
