/*
 * Connects the four button signals of one settings row to the matching IdentitySettingsController
 * actions. OnRegister adds the listeners and OnRemove removes the same four, so a removed row
 * stops driving the shared controller.
 */
namespace IxlaRia
{
    using IxlaRia;
    
    public class IdentitySettingsEntryMediator : strange.extensions.mediation.impl.Mediator
    {
        /// <summary>
        /// Both properties are injected before OnRegister runs, and OnRegister reads View.
        /// </summary>
        [Inject]
        public IdentitySettingsEntryView View { get; set; }

        [Inject]
        public IdentitySettingsController Controller { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            View.OnLoginFacebookButtonPressedSignal.AddListener(OnLoginFacebookButtonClicked);
            View.OnLogoutFacebookButtonPressedSignal.AddListener(OnLogoutFacebookButtonClicked);
            // The Google Play signals go to the handlers named GooglePlus, which call the
            // controller's Google Play methods.
            View.OnLoginGooglePlayButtonPressedSignal.AddListener(OnLoginGooglePlusButtonClicked);
            View.OnLogoutGooglePlayButtonPressedSignal.AddListener(OnLogoutGooglePlusButtonClicked);
        }

        private void OnLoginFacebookButtonClicked()
        {
            this.Controller.LoginFacebook();
        }

        private void OnLogoutFacebookButtonClicked()
        {
            this.Controller.LogoutFacebook();
        }

        private void OnLoginGooglePlusButtonClicked()
        {
            this.Controller.LoginGooglePlay();
        }

        private void OnLogoutGooglePlusButtonClicked()
        {
            this.Controller.LogoutGooglePlay();
        }

        public override void OnRemove()
        {
            // Each listener added in OnRegister is removed here before base.OnRemove, the reverse
            // of OnRegister, which calls its base method first.
            View.OnLoginFacebookButtonPressedSignal.RemoveListener(OnLoginFacebookButtonClicked);
            View.OnLogoutFacebookButtonPressedSignal.RemoveListener(OnLogoutFacebookButtonClicked);
            View.OnLoginGooglePlayButtonPressedSignal.RemoveListener(OnLoginGooglePlusButtonClicked);
            View.OnLogoutGooglePlayButtonPressedSignal.RemoveListener(OnLogoutGooglePlusButtonClicked);
            base.OnRemove();
        }

    }
}
