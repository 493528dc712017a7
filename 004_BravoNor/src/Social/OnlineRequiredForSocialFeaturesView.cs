/*
 * Popup view that implements ISocialNetworkBlockingPopup. The button and the back key dispatch the
 * same signal, and Close pops the top screen from the ScreenLoader.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.Social
{
    public class OnlineRequiredForSocialFeaturesView : View, ISocialNetworkBlockingPopup
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        public Signal ButtonClickedSignal = new Signal();
        
        public void HandleButtonClicked()
        {
            ButtonClickedSignal.Dispatch();
        }

        public void OnBackPressed()
        {
            // Back behaves exactly like the button, so the mediator's close path runs either way.
            HandleButtonClicked();
        }

        public void Close()
        {
            ScreenLoader.PopScreen();
        }
    }
}
