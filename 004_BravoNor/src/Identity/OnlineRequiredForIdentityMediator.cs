using strange.extensions.mediation.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Turns the retry button into a new identity look-up.
    /// </summary>
    public class OnlineRequiredForIdentityMediator : Mediator
    {
        [Inject]
        public OnlineRequiredForIdentityView View { private get; set; }

        [Inject]
        public TryFindIdentitySignal TryFindIdentitySignal { private get; set; }

        public override void OnRegister()
        {
            View.RetryButtonClickedSignal.AddListener(HandleRetry);
        }

        /// <summary>
        /// Removes the listener that OnRegister added, so a removed view no longer starts look-ups.
        /// </summary>
        public override void OnRemove()
        {
            View.RetryButtonClickedSignal.RemoveListener(HandleRetry);
        }

        private void HandleRetry()
        {
            TryFindIdentitySignal.Dispatch();
        }
    }
}
