/*
 * Mediator for the online-required popup. While the popup is alive it is registered with
 * SocialService as the social network blocking popup, and the registration is cleared on removal.
 * A click closes the popup and then closes all social screen views.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    public class OnlineRequiredForSocialFeaturesMediator : Mediator
    {
        [Inject]
        public OnlineRequiredForSocialFeaturesView View { private get; set; }
        
        [Inject]
        public SocialService SocialService { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener( HandleButtonClick );
            this.SocialService.SetSocialNetworkBlockingPopup(View);
        }
        
        public override void OnRemove()
        {
            // Clearing first means SocialService holds no reference to the view once it is
            // removed.
            this.SocialService.SetSocialNetworkBlockingPopup(null);
            View.ButtonClickedSignal.RemoveListener( HandleButtonClick );
        }
        
        private void HandleButtonClick()
        {
            View.Close();
            SocialService.CloseAllSocialScreenViews();
        }
    }
}
