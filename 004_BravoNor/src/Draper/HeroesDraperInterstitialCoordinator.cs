/*
 * Declares loading an interstitial by placement name, showing it when or if ready, and preventing
 * display. ShowIfReady's callback defaults to null.
 */
using LanroNix.DraperClient;

namespace BravoNor.Draper
{
    public interface HeroesDraperInterstitialCoordinator
    {
        void Load(string placementName);
        void ShowWhenReady();
        void ShowIfReady(ShowCompletedDelegate adCompleteCallback = null);
        void PreventShowing();
    }
}
