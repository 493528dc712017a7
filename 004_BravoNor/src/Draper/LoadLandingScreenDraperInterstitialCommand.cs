using BravoNor.Application;

namespace BravoNor.Draper
{
	public class LoadLandingScreenDraperInterstitialCommand : HeroesCommand
	{
		[Inject] public HeroesDraperInterstitialCoordinator HeroesDraperInterstitialCoordinator { private get; set; }
		[Inject] public ScreenRequest ScreenRequest { private get; set; }

		public override void Execute()
		{
			// However the game is configured, it shouldn't show the interstitial on non-landing screens.
			if (ScreenRequest.Name == "LandingScreen")
			{
				// Only loads; showing is left to a later ShowIfReady or ShowWhenReady call.
				HeroesDraperInterstitialCoordinator.Load(DraperPlacementNames.LandingScreenInterstitial);
			}
		}
	}
}
