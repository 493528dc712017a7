using strange.extensions.mediation.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// The button only closes the view; the listener is removed along with the mediator.
    /// </summary>
    public class OnlineRequiredForIdentityReconciliationMediator : Mediator
    {
        [Inject]
        public OnlineRequiredForIdentityReconciliationView View { private get; set; }

        public override void OnRegister()
        {
            View.ButtonClickedSignal.AddListener(View.Close);
        }

        public override void OnRemove()
        {
            View.ButtonClickedSignal.RemoveListener(View.Close);
        }
    }
}
