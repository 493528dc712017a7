/*
 * Mediates the persistent store screen: it hands the view to the base store mediator, routes each
 * offer into the packs or gems placement and decides which tab is shown. FinishOnRegister
 * subscribes four signal handlers, marks PersistentStoreModel as visible and no longer loading,
 * then calls HandlePlayerInventoryUpdated once. FinishOnRemove removes the same handlers and
 * clears visibility, which is the state ShowStoreCommand checks before it loads the screen again.
 * The placement strings "packs" and "gems" must match across AddOffersToView,
 * GameObjectForPlacement and AddOfferGameObjectToView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Utilities;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer;
using BravoNor.PackOpening;
using BravoNor.Purchasing;
using Object = UnityEngine.Object;

namespace BravoNor.Store {
    public class PersistentStoreViewMediator : StoreViewMediator {
        // =====================================================================
        // Private Fields
        // =====================================================================
        static Dictionary<string, int> GemsOfferGroupsMap;

        static Dictionary<string, int> PacksOfferGroupsMap;

        static Dictionary<string, int> PacksXComOfferGroups;
        // =====================================================================

        // =====================================================================
        // Inject
        // =====================================================================
        [Inject]
        public PersistentStoreView View { private get; set; }

        [Inject]
        public UIBehaviorProgressTracker UIBehaviorProgressTracker { protected get; set; }
        // =====================================================================
        // =====================================================================
        // Protected Methods
        // =====================================================================

        protected override StoreView GetView() {
            return View;
        }

        public override void FinishOnRegister() {
            // Each listener added here is removed in FinishOnRemove; keeping the two lists paired
            // stops handlers from firing on a removed view.
            UnfulfilledReceiptRegisteredSignal.AddListener(OnUnfulfilledReceiptRegistered);
            PackOpeningFinishedSignal.AddListener(HandlePackOpeningFinished);
            View.GemTabSelectedToggle.ToggledSignal.AddListener(HandleGemsTabToggled);
            ShowStoreTabSignal.AddListener(HandleShowStoreTabSignal);

            // Clearing IsLoading here ends the window in which ShowStoreCommand ignores repeat
            // requests.
            PersistentStoreModel.PersistentStoreVisible = true;
            PersistentStoreModel.IsLoading = false;

            HandlePlayerInventoryUpdated();
        }

        public override void FinishOnRemove() {
            UnfulfilledReceiptRegisteredSignal.RemoveListener(OnUnfulfilledReceiptRegistered);
            PackOpeningFinishedSignal.RemoveListener(HandlePackOpeningFinished);
            View.GemTabSelectedToggle.ToggledSignal.RemoveListener(HandleGemsTabToggled);
            ShowStoreTabSignal.RemoveListener(HandleShowStoreTabSignal);

            // Resetting both flags lets the next ShowStoreCommand load the screen again instead of
            // only switching tabs.
            PersistentStoreModel.PersistentStoreVisible = false;
            PersistentStoreModel.IsLoading = false;
        }
        
        protected void HandleShowStoreTabSignal(StoreTab tab) {
            // Storing the tab in the view also makes it the tab that a later ShowStore call opens.
            View.DefaultStoreTab = tab;
            ShowRequestedStoreTab();
        }


        protected override void AddOffersToView(StoreOffers storeOffers) {
            // Packs are placed before gems, and each pass uses a placement name that the two
            // switches below recognize.
            AddOffersToView("packs", storeOffers);
            AddOffersToView("gems", storeOffers);
        }

        protected override GameObject GameObjectForPlacement(string placement, StoreOffer storeOffer) {
            switch (placement) {
                case "packs":
                    return GameObjectForPacksPlacement(storeOffer);
                case "gems": {
                    // Gem offers are expected to be single-SKU data; any other offer type fails
                    // with an InvalidCastException.
                    SingleSkuStoreOfferData skuOfferData = (SingleSkuStoreOfferData)storeOffer;
                    return BuildGemsStoreOffer(skuOfferData);
                }
                default:
                    throw new Exception("Unsupported placement: " + placement);
            }
        }

        protected GameObject GameObjectForPacksPlacement(StoreOffer storeOffer) {
            // Pack offers are chosen by their Type string: "sku" builds a single pack, "choice"
            // builds a combo, and anything else throws.
            switch (storeOffer.Type) {
                case "sku": {
                    SingleSkuStoreOfferData skuOffer = (SingleSkuStoreOfferData)storeOffer;
                    return BuildPackStoreOffer(skuOffer);
                }
                case "choice": {
                    PackStoreComboOfferData choiceOffer = (PackStoreComboOfferData)storeOffer;
                    return BuildPackComboStoreOffer(choiceOffer);
                }
                default:
                    throw new Exception("Unsupported offer type: " + storeOffer.Type);
            }
        }

        protected override void AddOfferGameObjectToView(string placement, GameObject offerView) {
            // An unknown placement is ignored here, so the built offer is not added to either
            // container.
            switch (placement) {
                case "packs":
                    View.AddOfferToPacks(offerView);
                    break;
                case "gems":
                    View.AddOfferToGems(offerView);
                    break;
            }
        }

        protected override void ShowStore() {
            ShowRequestedStoreTab();
        }

        protected void ShowRequestedStoreTab() {
            // Gems opens the gem tab; Packs, Default and any other value open packs.
            switch (View.DefaultStoreTab) {
                case StoreTab.Gems:
                    ShowGemsTab();
                    break;
                case StoreTab.Packs :
                    ShowPacksTab();
                    break;
                default:
                    ShowPacksTab();
                    break;
            }            
        }

        protected void OnGemsButtonPressed() {
            // Ready comes from the base mediator; presses that arrive before it is set are
            // ignored.
            if (Ready) {
                ShowGemsTab();
            }
        }

        protected void OnPacksButtonPressed() {
            if (Ready) {
                ShowPacksTab();
            }
        }

        protected void HandleGemsTabToggled() {
            if (Ready) {
                // Flipping through the view keeps ShowingGemsTab as the single record of which tab
                // is up.
                View.ToggleGemsTab();
            }
        }

        protected override void FinishClosing() {
            // Notifies the progress tracker, which StoreLoadableScreen started on load, then
            // signals the game-over flow that an extra screen has closed.
            UIBehaviorProgressTracker.HandleClosedStore();
            NotifyGameOverFlowCoordinatorExtraScreenClosedSignal.Dispatch();
        }

        protected void ShowGemsTab() {
            View.ShowGemsTab();
        }

        protected void ShowPacksTab() {
            View.ShowPacksTab();
        }
        // =====================================================================
    }
}
