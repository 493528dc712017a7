/*
 * Connects SocialButtonView to FriendScreenToggleSignal, so each click on the social button
 * dispatches the toggle signal. The listener is added in OnRegister and removed in OnRemove, and
 * neither override calls the base method.
 */
using UnityEngine.UI;
using strange.extensions.mediation.impl;

namespace IxlaRia
{    
    public class SocialButtonMediator : Mediator
    {
        [Inject]
        public SocialButtonView View { get; set; }

        [Inject]
        public FriendScreenToggleSignal FriendScreenToggleSignal { get; set; }

        public override void OnRegister()
        {
            this.View.OnSocialButtonClickedSignal.AddListener(this.OnSocialButtonClicked);
        }

        private void OnSocialButtonClicked()
        {
            FriendScreenToggleSignal.Dispatch();
        }

        public override void OnRemove()
        {
            this.View.OnSocialButtonClickedSignal.RemoveListener(this.OnSocialButtonClicked);
        }
    }
}
