/*
 * Loads the session-start interstitial, then asks to show it; in this order the show request waits
 * in LoadingToShow until loading succeeds.
 */
using BravoNor.Application;

namespace BravoNor.Draper
{
	public class LoadAndShowSessionStartDraperInterstitialCommand : HeroesCommand
	{
		[Inject] public HeroesDraperInterstitialCoordinator HeroesDraperInterstitialCoordinator { private get; set; }

		public override void Execute()
		{
			HeroesDraperInterstitialCoordinator.Load(DraperPlacementNames.SessionStartInterstitial);
			HeroesDraperInterstitialCoordinator.ShowWhenReady();
		}
	}
}
