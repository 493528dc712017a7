/*
 * Declares a parameterless signal type, and a command whose Execute calls PreventShowing on the
 * injected interstitial coordinator and does nothing else.
 */
using BravoNor.Application;

namespace BravoNor.Draper
{
    public class DisableDraperInterstitialsSignal : strange.extensions.signal.impl.Signal
    {
       
    }
    
    public class DisableDraperInterstitialsCommand : HeroesCommand
    {
        [Inject]
        public HeroesDraperInterstitialCoordinator HeroesDraperInterstitialCoordinator { private get; set; }

        public override void Execute()
        {
            HeroesDraperInterstitialCoordinator.PreventShowing();
        }
    }
}
