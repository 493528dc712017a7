/*
 * Base for store screens: button handlers relay clicks to the public close and retry signals, and
 * helpers toggle the loading spinner, the offline message and the visible child. Subclasses supply
 * offer clearing and scrolling control.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Store
{
    public abstract class StoreView : View
    {
        public Button CloseButton;
        public AssetLoadingSpinnerView LoadingIndicator;
        public GameObject OfflineMessage;
        public GameObject VisibleGameObjectChild;

        /// <summary>
        /// Readonly fields created once per view, so listeners attached by a mediator stay on the
        /// same signal objects.
        /// </summary>
        public readonly Signal CloseButtonPressedSignal = new Signal();
        public readonly Signal GetOffersRetryButtonPressedSignal = new Signal();

        public abstract void ClearExistingOffers();
        public abstract void SetScrollingEnabled(bool isEnabled);

        public void OnCloseButtonClicked()
        {
            CloseButtonPressedSignal.Dispatch();
        }

        public void ShowLoading()
        {
            LoadingIndicator.Show();
        }

        public void HideLoading()
        {
            LoadingIndicator.Hide();
        }

        public void ShowOfflineMessage()
        {
            OfflineMessage.SetActive(true);
        }

        public void HideOfflineMessage()
        {
            OfflineMessage.SetActive(false);
        }

        public void HandleRetryGetOffers()
        {
            GetOffersRetryButtonPressedSignal.Dispatch();
        }

        public void SetVisible(bool visible)
        {
            // An unassigned child makes this a no-op instead of an error.
            if(VisibleGameObjectChild != null)
            {
                VisibleGameObjectChild.SetActive(visible);
            }
        }
    }
}
