/*
 * Connects the account-info button to the social service. The listener is added on register and
 * removed on remove, and each press while it is attached becomes a request to show the identity
 * settings screen.
 */
using BravoNor.Social;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.SettingsScreen
{
    public class AccountInfoButtonMediator : Mediator
    {
        [Inject]
        public AccountInfoButtonView View { private get; set; }

        [Inject]
        public SocialService SocialService { private get; set; }

        public override void OnRegister()
        {
            View.OnButtonPressedSignal.AddListener( OnButtonPressCallback );
        }

        public override void OnRemove()
        {
            View.OnButtonPressedSignal.RemoveListener( OnButtonPressCallback );
        }

        public void OnButtonPressCallback()
        {          
            // The false argument is passed through as-is; its meaning lies in SocialService.
            SocialService.ShowIdentitySettingsScreen(false);
        }
    }
}
