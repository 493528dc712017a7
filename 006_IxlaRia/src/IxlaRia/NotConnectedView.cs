/*
 * View for the not-connected screen. Awake creates OnTryAgainButtonClickedSignal and binds it to
 * TryAgainButton, and OnDestroy clears that button's listeners.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace IxlaRia
{
    public class NotConnectedView : ScreenView
    {
        /// <summary>
        /// Not set in this class. The mediator forwards it unchanged in
        /// CheckNetworkConnectivitySignal when Try Again is pressed.
        /// </summary>
        public CheckNetworkConnectivityResponse Response { get; set; }

        [SerializeField]
        public Button TryAgainButton;

        public Signal OnTryAgainButtonClickedSignal;

        protected override void Awake()
        {
            base.Awake();

            this.OnTryAgainButtonClickedSignal = new Signal();
            ViewUtils.BindSignalToButton(this.TryAgainButton, this.OnTryAgainButtonClickedSignal);
        }

        protected override void OnDestroy()
        {
            TryAgainButton.onClick.RemoveAllListeners();
            base.OnDestroy();
        }

    }
}
