using strange.extensions.mediation.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// Opens the friends and chat list when the HUD's chat icon is tapped.
    /// </summary>
    public class ChatHudIconViewMediator : Mediator
    {
        [Inject]
        public ChatHudIconView View { private get; set; }

        [Inject]
        public SocialService SocialService { private get; set; }

        public override void OnRegister()
        {
            View.OnButtonTappedSignal.AddListener(HandleButtonTapped);
        }

        public override void OnRemove()
        {
            View.OnButtonTappedSignal.RemoveListener(HandleButtonTapped);
        }

        private void HandleButtonTapped()
        {
            SocialService.ToggleFriendsList();
        }
    }
}
