/*
 * Declares the connectivity-check signal, which carries a CheckNetworkConnectivityResponse, and
 * the mediator for the not-connected screen. When Try Again is pressed, the mediator dispatches
 * that signal with the response stored on the view and then closes the view. The listener added in
 * OnRegister is removed in OnRemove.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using UnityEngine.UI;

namespace IxlaRia
{

    public class CheckNetworkConnectivitySignal : strange.extensions.signal.impl.Signal<CheckNetworkConnectivityResponse>
    {
    }

    public class NotConnectedMediator : ScreenMediator
    {
        [Inject]
        public NotConnectedView View { get; set; }

        [Inject]
        public CheckNetworkConnectivitySignal CheckNetworkConnectivitySignal { get; set; }



        public override void OnRegister()
        {
            base.OnRegister();

            this.View.OnTryAgainButtonClickedSignal.AddListener(this.OnTryAgainButtonClicked);
        }

        private void OnTryAgainButtonClicked()
        {
            this.CheckNetworkConnectivitySignal.Dispatch(this.View.Response);
            this.View.Close();
        }

        public override void OnRemove()
        {
            base.OnRemove();

            this.View.OnTryAgainButtonClickedSignal.RemoveListener(this.OnTryAgainButtonClicked);
        }
    }
}
