/*
 * Base mediator for store screens. It wires the store view to global signals, shows a loading
 * state until offers arrive, and builds offer GameObjects from prefabs. After offers load it runs
 * a fulfilment loop: while unfulfilled receipts remain it asks for fulfilment and checks again on
 * completion. Once none remain it either hides the store and starts pack opening for unopened
 * packs, or marks the store ready. Purchases use the same in-flight pattern. Subclasses supply the
 * view, the placement layout and the per-placement GameObjects through the abstract members.
 */
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.GameOver;
using BravoNor.Inventory;
using BravoNor.PackOpening;
using BravoNor.Purchasing;
using BravoNor.Utilities;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace BravoNor.Store
{
    public abstract class StoreViewMediator : Mediator
    {

        /// <summary>
        /// Prefix for offer image prefabs; an offer whose ImageName is "X" loads the prefab
        /// "Prefabs/UI/Store/OfferImages/X".
        /// </summary>
        protected const string STORE_OFFER_IMAGES_BASE_PATH = "Prefabs/UI/Store/OfferImages/";

        [Inject]
        public ScreenLoader ScreenLoader { protected get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { protected get; set; }

        [Inject]
        public RequestStoreContentSignal RequestStoreContentSignal { protected get; set; }

        [Inject]
        public OnOffersLoadedSignal OnOffersLoadedSignal { protected get; set; }

        [Inject]
        public OnOffersNotAvailableSignal OnOffersNotAvailableSignal { protected get; set; }

        [Inject]
        public HandlePurchaseOrPopGemStoreSignal HandlePurchaseOrPopGemStoreSignal { protected get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { protected get; set; }

        [Inject]
        public PlayerInventoryModifiedSignal PlayerInventoryModifiedSignal { protected get; set; }

        [Inject]
        public UnopenedPacksService UnopenedPacksService { protected get; set; }

        [Inject]
        public UnfulfilledPurchaseTracker UnfulfilledPurchaseTracker { protected get; set; }

        [Inject]
        public HandleFulfillAllUnfulfilledPurchasesSignal HandleFulfillAllUnfulfilledPurchasesSignal { protected get; set; }

        [Inject]
        public UnfulfilledReceiptRegisteredSignal UnfulfilledReceiptRegisteredSignal { protected get; set; }

        [Inject]
        public ChannelLogger Logger { protected get; set; }

        [Inject]
        public InitializePackOpeningSceneFromPlayerInventorySignal InitializePackOpeningSceneFromPlayerInventorySignal { protected get; set; }

        [Inject]
        public ChangeStoreScrollabilitySignal ChangeStoreScrollabilitySignal { protected get; set; }

        [Inject]
        public PackOpeningFinishedSignal PackOpeningFinishedSignal { protected get; set; }

        [Inject]
        public PersistentStoreModel PersistentStoreModel { protected get; set; }

        [Inject]
        public ShowStoreTabSignal ShowStoreTabSignal { protected get; set; }

        [Inject]
        public NotifyGameOverFlowCoordinatorExtraScreenClosedSignal NotifyGameOverFlowCoordinatorExtraScreenClosedSignal { protected get; set; }

        /// <summary>
        /// The getter is private, so only this base class formats offer descriptions through it, in
        /// the Build helpers.
        /// </summary>
        [Inject]
        public StringFormatter StringFormatter { private get; set; }

        /// <summary>
        /// Lazily caches the result of GetView on first access. If GetView returns null, the cache
        /// stays empty and the next access calls it again.
        /// </summary>
        protected StoreView View
        {
            get
            {
                if (viewField == null)
                {
                    viewField = GetView();
                }
                return viewField;
            }
        }

        /// <summary>
        /// One signal instance per mediator, handed to every offer view so that a click on any
        /// offer reaches HandleBuyButtonClicked with that offer's SKU id.
        /// </summary>
        protected readonly BuyButtonClickedForSkuSignal BuyButtonClickedForSkuSignal = new BuyButtonClickedForSkuSignal();

        private StoreView viewField;
        /// <summary>
        /// True while a purchase or fulfilment request is waiting for its callback; it stops a new
        /// receipt from starting a second check during that time.
        /// </summary>
        protected bool RequestInFlight;
        /// <summary>
        /// Written only through SetStoreInteractionEnabled; this base class never reads it.
        /// </summary>
        protected bool Ready;

        protected StoreViewMediator() { }

        // Abstract methods
        protected abstract StoreView GetView();
        public abstract void FinishOnRegister();
        public abstract void FinishOnRemove();
        protected abstract void AddOffersToView(StoreOffers storeOffers);
        protected abstract void AddOfferGameObjectToView(string placement, GameObject offerView);
        /// <summary>
        /// Builds the GameObject for one offer in a placement; AddOffersToView skips any result
        /// that has no StoreOfferView component.
        /// </summary>
        protected abstract GameObject GameObjectForPlacement(string placement, StoreOffer storeOffer);
        protected abstract void ShowStore();

        public override void OnRegister()
        {
            // Loading shows first, because offers arrive later through OnOffersLoaded or
            // OnOffersNotAvailable.
            View.ShowLoading();
            BuyButtonClickedForSkuSignal.AddListener(HandleBuyButtonClicked);
            OnOffersLoadedSignal.AddListener(OnOffersLoaded);
            OnOffersNotAvailableSignal.AddListener(OnOffersNotAvailable);
            PlayerInventoryModifiedSignal.AddListener(HandlePlayerInventoryUpdated);
            ChangeStoreScrollabilitySignal.AddListener(HandleChangeScrollability);

            View.CloseButtonPressedSignal.AddListener(OnCloseButtonPressed);
            View.GetOffersRetryButtonPressedSignal.AddListener(OnGetOffersRetryButtonPressed);

            // Runs last, so subclass setup can rely on every base listener already being attached.
            FinishOnRegister();
        }

        public override void OnRemove()
        {
            // Removes exactly the listeners added in OnRegister, so a removed mediator stops
            // reacting to global signals.
            BuyButtonClickedForSkuSignal.RemoveListener(HandleBuyButtonClicked);
            OnOffersLoadedSignal.RemoveListener(OnOffersLoaded);
            OnOffersNotAvailableSignal.RemoveListener(OnOffersNotAvailable);
            PlayerInventoryModifiedSignal.RemoveListener(HandlePlayerInventoryUpdated);
            ChangeStoreScrollabilitySignal.RemoveListener(HandleChangeScrollability);

            View.CloseButtonPressedSignal.RemoveListener(OnCloseButtonPressed);
            View.GetOffersRetryButtonPressedSignal.RemoveListener(OnGetOffersRetryButtonPressed);

            FinishOnRemove();
        }

        protected void HandleChangeScrollability(bool isEnabled)
        {
            View.SetScrollingEnabled(isEnabled);
        }

        /// <summary>
        /// The order matters: old offers are cleared before the new ones are added, and the
        /// fulfilment check runs only after the store is visible and loading is hidden.
        /// </summary>
        protected void OnOffersLoaded(StoreOffers storeOffers)
        {
            View.ClearExistingOffers();
            AddOffersToView(storeOffers);

            ShowStore();
            View.HideLoading();
            CheckForFulfillmentAndReadyStoreWhenDone();
        }

        protected void OnOffersNotAvailable()
        {
            View.HideLoading();
            View.ShowOfflineMessage();
        }

        /// <summary>
        /// Swaps the offline message back to the loading state before asking for offers again; the
        /// answer returns through the same loaded or not-available handlers.
        /// </summary>
        protected void OnGetOffersRetryButtonPressed()
        {
            View.HideOfflineMessage();
            View.ShowLoading();
            GetStoreOffers();
        }

        protected void SetStoreInteractionEnabled(bool isEnabled)
        {
            Ready = isEnabled;
        }

        /// <summary>
        /// Entry point of the fulfilment loop. A null or empty receipt list counts as nothing to
        /// fulfil.
        /// </summary>
        protected void CheckForFulfillmentAndReadyStoreWhenDone()
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] CheckForFulfillmentAndReadyStoreWhenDone");
            IList<PurchaseReceipt> unfulfilledPurchaseReceipts = UnfulfilledPurchaseTracker.GetUnfulfilledPurchaseReceipts();
            if (unfulfilledPurchaseReceipts != null && unfulfilledPurchaseReceipts.Count > 0)
            {
                Logger.LogDebug("MTX", "[StoreViewMediator] unfulfilledPurchaseReceipts.Count == " + unfulfilledPurchaseReceipts.Count + " -> StartFulfillmentRequest");
                // The completion callback calls this method again, so the loop repeats until the
                // tracker reports no unfulfilled receipts.
                StartFulfillmentRequest();
            }
            else
            {
                HandleUnopenedPacksOrEnableStore();
            }
        }

        /// <summary>
        /// Pack opening takes priority over enabling the store. While packs are waiting the store
        /// is hidden, and Ready is left as it was.
        /// </summary>
        protected void HandleUnopenedPacksOrEnableStore()
        {
            IList<UnopenedBoosterPack> unopenedBoosterPacks = UnopenedPacksService.GetPacksToOpen();
            if(unopenedBoosterPacks != null && unopenedBoosterPacks.Count > 0)
            {
                Logger.LogDebug("MTX", "[StoreViewMediator] unopenedBoosterPacks.Count == " + unopenedBoosterPacks.Count + " -> InitializePackOpeningSceneFromPlayerInventory");
                if (View != null)
                {
                    View.SetVisible(false);
                }
                // The store comes back only through HandlePackOpeningFinished, which makes the
                // view visible again.
                InitializePackOpeningSceneFromPlayerInventorySignal.Dispatch();
            }
            else
            {
                SetStoreInteractionEnabled(true);
            }
        }

        protected void HandlePackOpeningFinished(PackOpeningScreenConfig config)
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] HandlePackOpeningFinished");
            View.SetVisible(true);
        }

        protected void OnUnfulfilledReceiptRegistered(PurchaseReceipt receipt)
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] OnUnfulfilledReceiptRegistered");
            // While a request is in flight, its completion handler runs this check anyway, so
            // skipping here avoids a second overlapping fulfilment request.
            if (!RequestInFlight)
            {
                CheckForFulfillmentAndReadyStoreWhenDone();
            }
        }

        // Protected Store Purchase/Fulfillment Related

        protected void StartFulfillmentRequest()
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] StartFulfillmentRequest");
            // The flag is set and interaction is disabled before dispatching, so the state is
            // already in place if the callback runs at once.
            RequestInFlight = true;
            SetStoreInteractionEnabled(false);
            HandleFulfillAllUnfulfilledPurchasesSignal.Dispatch(HandleFulfillmentRequestCompleted);
        }

        protected void HandleFulfillmentRequestCompleted()
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] HandleFulfillmentRequestCompleted");
            // The flag is cleared before checking again; otherwise a fresh fulfilment request
            // could not be told apart from a stale one.
            RequestInFlight = false;
            CheckForFulfillmentAndReadyStoreWhenDone();
        }

        protected void HandleBuyButtonClicked(string skuId)
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] HandleBuyButtonClicked skuId: " + skuId);
            StartPurchaseRequest(skuId);
        }

        protected void StartPurchaseRequest(string skuId)
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] StartPurchaseRequest skuId: " + skuId);
            RequestInFlight = true;
            SetStoreInteractionEnabled(false);
            // The completion callback follows the same path as fulfilment: it clears the in-flight
            // flag and then runs the fulfilment check.
            HandlePurchaseOrPopGemStoreSignal.Dispatch(skuId, HandlePurchaseRequestComplete);
        }

        /// <summary>
        /// Virtual so that a subclass can add behaviour after a purchase; an override should still
        /// clear RequestInFlight and continue the fulfilment loop.
        /// </summary>
        protected virtual void HandlePurchaseRequestComplete()
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] HandlePurchaseRequestComplete");
            RequestInFlight = false;
            CheckForFulfillmentAndReadyStoreWhenDone();
        }


        /// <summary>
        /// Helpers
        /// </summary>
        protected void AddOffersToView(string placement , StoreOffers storeOffers)
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] AddOffersToView");

            IList<StoreOffer> storeOfferList;
            // TryGetValue sets the out value to null when the placement is missing, so the check
            // below covers both a missing key and a null list.
            storeOffers.OffersByPlacement.TryGetValue(placement, out storeOfferList);
            if (storeOfferList == null) return;

            foreach (StoreOffer storeOffer in storeOfferList)
            {
                GameObject go = GameObjectForPlacement(placement, storeOffer);
                StoreOfferView storeOfferView = go.GetComponent<StoreOfferView>();
                if (null == storeOfferView) continue;

                // Every offer shares this mediator's signal instance.
                storeOfferView.BuyButtonClickedForSkuSignal = BuyButtonClickedForSkuSignal;

                // The image is attached before the GameObject is added to the view, and the banner
                // is set up after it.
                AddImageToOffer(storeOfferView, storeOffer);
                AddOfferGameObjectToView(placement, go);
                SetupAngledBanner(storeOfferView, storeOffer);
            }
        }
        protected void AddImageToOffer(StoreOfferView storeOfferView, StoreOffer storeOffer)
        {
            // Returns quietly when the offer names no image or the view has no slot for one.
            if (storeOffer.ImageName == null || null == storeOfferView.ImageParent) return;

            string prefabPath = STORE_OFFER_IMAGES_BASE_PATH + storeOffer.ImageName;
            GameObject imageGO = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(prefabPath);
            if (null == imageGO)
            {
                Logger.LogWarning(string.Empty, "No prefab for: " + prefabPath + " for store offer.");
                return;
            }

            // Passing false keeps the prefab's local layout instead of preserving its world
            // position under the new parent.
            imageGO.transform.SetParent(storeOfferView.ImageParent, false);
        }
        protected void SetupAngledBanner(StoreOfferView storeOfferView, StoreOffer storeOffer)
        {
            if(storeOffer.ShowAngledBanner) {
                if(storeOffer.AngledBannerIsExpiration) {
                    SetupExpiringAngledBanner(storeOfferView, storeOffer);
                }
                else {
                    storeOfferView.AngledBannerText.text = storeOffer.AngledBannerText;
                }
            }
            // Runs in both branches, so a hidden banner is turned off even though its text is left
            // untouched.
            storeOfferView.AngledBanner.SetActive(storeOffer.ShowAngledBanner);
        }
        protected void SetupExpiringAngledBanner(StoreOfferView storeOfferView, StoreOffer storeOffer) {
            // The countdown component is added at run time to the banner's text object and writes
            // into that text through the settable-text wrapper.
            FormattedCountDownTextUpdaterView countDownTextUpdaterView = storeOfferView.AngledBannerText.gameObject.AddComponent<FormattedCountDownTextUpdaterView>();
            countDownTextUpdaterView.FormatPatternKey = "STORE_OFFER_EXPIRATION";
            // With no expiration, EndOfCountDown keeps the component's default value.
            if (storeOffer.Expiration != null) {
                countDownTextUpdaterView.EndOfCountDown = storeOffer.Expiration.Value;
            }
            countDownTextUpdaterView.SettableText = new TextMeshProUguiSettableText(storeOfferView.AngledBannerText);
            // When the countdown ends, the whole offer view is deactivated, not only the banner.
            countDownTextUpdaterView.CountDownCompleteSignal.AddListener(() => { storeOfferView.gameObject.SetActive(false); });
        }

        /// <summary>
        /// Utilities
        /// </summary>
        protected GameObject BuildPackStoreOffer(SingleSkuStoreOfferData storeOffer)
        {
            GameObject go = ResourceInstantiator.InstantiatePrefabWithoutContextAdd("Prefabs/UI/Store/PackStoreOffer");

            SingleSkuStoreOfferView view = go.GetComponent<SingleSkuStoreOfferView>();
            // The description is formatted with the store number format before SetData, so the
            // view receives the formatted text.
            storeOffer.Description = StringFormatter.FormatAsStoreNumber(storeOffer.Description);
            view.SetData(storeOffer);
            // Gives automation an id per SKU; SKU "abc" gives "StoreOfferPack_abc".
            go.GetComponent<AutomationFindable>().AutomationId = "StoreOfferPack_" + storeOffer.SkuId;
            return go;
        }

        protected GameObject BuildPackComboStoreOffer(PackStoreComboOfferData storeOffer)
        {
            GameObject go = ResourceInstantiator.InstantiatePrefabWithoutContextAdd("Prefabs/UI/Store/PackComboStoreOffer");

            PackStoreComboOfferView view = go.GetComponent<PackStoreComboOfferView>();
            storeOffer.Description = StringFormatter.FormatAsStoreNumber(storeOffer.Description);
            view.SetData(storeOffer);
            // Both SKU ids appear in the id; SKUs "a" and "b" give "StoreOfferPackCombo_a_b".
            go.GetComponent<AutomationFindable>().AutomationId = "StoreOfferPackCombo_" + storeOffer.SkuId + "_" + storeOffer.Sku2Id;
            return go;
        }

        protected GameObject BuildGemsStoreOffer(SingleSkuStoreOfferData storeOffer)
        {
            GameObject go = ResourceInstantiator.InstantiatePrefabWithoutContextAdd("Prefabs/UI/Store/GemsStoreOffer");

            SingleSkuStoreOfferView view = go.GetComponent<SingleSkuStoreOfferView>();
            storeOffer.Description = StringFormatter.FormatAsStoreNumber(storeOffer.Description);
            view.SetData(storeOffer);
            go.GetComponent<AutomationFindable>().AutomationId = "StoreOfferGem_" + storeOffer.SkuId;
            return go;
        }
        protected void GetStoreOffers()
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] GetStoreOffers");
            // Results come back asynchronously through OnOffersLoadedSignal or
            // OnOffersNotAvailableSignal.
            RequestStoreContentSignal.Dispatch();
        }

        protected void OnCloseButtonPressed()
        {
            ScreenLoader.PopScreen();
            // Runs after the screen is popped, so overrides act once the store is no longer on the
            // screen stack.
            FinishClosing();
        }

        protected virtual void FinishClosing()
        {
        }

        /// <summary>
        /// The base version only logs; subclasses override it to refresh what depends on the
        /// player's inventory.
        /// </summary>
        public virtual void HandlePlayerInventoryUpdated()
        {
            Logger.LogDebug("MTX", "[StoreViewMediator] HandlePlayerInventoryUpdated");
        }
    }
}
