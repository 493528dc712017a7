/*
 * Connects a StoreButtonView to the store. A tap dispatches ShowStoreSignal with the view's
 * landing tab. Each registered unfulfilled receipt recounts the tracker to update the count
 * banner, and each offers load picks the soonest bannered expiration for the countdown banner.
 * Listeners are added in OnRegister and removed in OnRemove.
 */
using BravoNor.Purchasing;
using strange.extensions.mediation.impl;

namespace BravoNor.Store
{
	public class StoreButtonViewMediator : Mediator
	{
		[Inject]
		public StoreButtonView View { private get; set; }

        [Inject]
        public ShowStoreSignal ShowStoreSignal { private get; set; }

        [Inject]
        public UnfulfilledPurchaseTracker UnfulfilledPurchaseTracker { private get; set; }

        [Inject]
        public UnfulfilledReceiptRegisteredSignal UnfulfilledReceiptRegisteredSignal { private get; set; }
        
        [Inject]
        public OnOffersLoadedSignal OnOffersLoadedSignal { private get; set; }

        public override void OnRegister()
        {
            View.OnButtonTappedSignal.AddListener(HandleButtonTapped);
            UnfulfilledReceiptRegisteredSignal.AddListener(HandleReceiptAdded);
            OnOffersLoadedSignal.AddListener(HandleStoreOffersLoaded);

            // Initial fill, so receipts tracked before this mediator existed show without waiting
            // for the next registration signal.
            SetUnfulfilledPurchaseBannerFromCount();
        }

        /// <summary>
        /// These signals are cross-context singletons that outlive this mediator, so listeners left
        /// behind would keep reaching a removed view.
        /// </summary>
        public override void OnRemove()
        {
            View.OnButtonTappedSignal.RemoveListener(HandleButtonTapped);
            UnfulfilledReceiptRegisteredSignal.RemoveListener(HandleReceiptAdded);
            OnOffersLoadedSignal.RemoveListener(HandleStoreOffersLoaded);
        }

        void HandleStoreOffersLoaded(StoreOffers offers)
        {
            // A null offers set hides the banner, the same outcome as offers with no future
            // bannered expiration.
            if (null == offers)
            {
                View.DisableExpiringOfferBanner();
                return;
            }

            var nextExpiration = offers.GetSoonestExpirationWithBanner();
            if (nextExpiration.HasValue)
            {
                View.SetExpiringOfferBanner(nextExpiration.Value);
            }
            else
            {
                View.DisableExpiringOfferBanner();
            }
        }

        void HandleButtonTapped()
        {
            ShowStoreSignal.Dispatch(View.LandingPage);
        }

        void HandleReceiptAdded(PurchaseReceipt receipt)
        {
            // The receipt itself is ignored; the count is re-read from the tracker.
            SetUnfulfilledPurchaseBannerFromCount();
        }

        void SetUnfulfilledPurchaseBannerFromCount()
        {
            var unfulfilledCount = UnfulfilledPurchaseTracker.GetUnfulfilledPurchaseReceipts().Count;
            View.SetUnfulfilledPurchaseBanner(unfulfilledCount);
        }
    }
}
