/*
 * Loads the social button view on demand and afterwards only toggles its active state.
 * ShowSocialButton tries the load again whenever no view is held, and returns quietly if loading
 * gives null. HideSocialButton does nothing until a show has succeeded.
 */
using UnityEngine;

namespace IxlaRia
{
    public class SocialButtonController
    {
        private SocialButtonView SocialView;

        [Inject]
        public IScreenLoader ScreenLoader { get; set; }


        public void ShowSocialButton()
        {
            if(this.SocialView == null)
            {
                SocialView = this.ScreenLoader.LoadView<SocialButtonView>(GlobalValues.SOCIAL_BUTTON_PREFAB, null);
            }
            if (this.SocialView == null)
            {
                return;
            }
            this.SocialView.gameObject.SetActive(true);
        }

        public void HideSocialButton()
        {
            if (this.SocialView == null)
            {
                return;
            }
            this.SocialView.gameObject.SetActive(false);
        }
    }
}
