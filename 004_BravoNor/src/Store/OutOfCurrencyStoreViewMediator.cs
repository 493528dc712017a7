/*
 * Mediator for the out-of-currency store that fills the gems tab with offers trimmed to the gem
 * shortfall and, after a purchase request, dispatches the attempted SKU with its action.
 */
using System;
using BravoNor.Common;
using BravoNor.Engine.Data;
using BravoNor.Inventory;
using ValidationAndParsing;
using UnityEngine;

namespace BravoNor.Store
{
    public class OutOfCurrencyStoreViewMediator : StoreViewMediator
    {
        [Inject]
        public OutOfCurrencyStoreView View { private get; set; }

        [Inject]
        public OutOfCurrencyStoreOffersBuilder OffersBuilder { private get; set; }

        protected override StoreView GetView()
        {
            return View;
        }

        public override void FinishOnRegister() { }

        protected override void HandlePurchaseRequestComplete()
        {
            Logger.LogDebug("MTX", string.Format("[{0}] HandlePurchaseRequestComplete", GetType()));
            base.HandlePurchaseRequestComplete();

            // After the base handling, the attempted SKU's id and the stored action go to the
            // signal that handles the purchase or the gem store.
            HandlePurchaseOrPopGemStoreSignal.Dispatch(View.AttemptedSku.Id, View.ActionFromSignal);
        }

        public override void FinishOnRemove() { }

        protected override void AddOffersToView(StoreOffers storeOffers)
        {
            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            // The deficit is cost minus gems held, e.g. a cost of 300 with 120 gems gives 180; a
            // non-positive value lets every parsable pack qualify.
            int priceInGemsToCoverDeficit = View.AttemptedSku.Cost - playerInventory.GetTotalGems();
            AddOffersToView("gems",
                OffersBuilder.GetTrimmedOffers(priceInGemsToCoverDeficit, storeOffers));
        }

        protected override GameObject GameObjectForPlacement(string placement, StoreOffer storeOffer)
        {
            switch (placement)
            {
                case "gems":
                    // Every gems offer is cast to SingleSkuStoreOfferData; any other type throws
                    // InvalidCastException.
                    return BuildGemsStoreOffer((SingleSkuStoreOfferData) storeOffer);
            }

            // Placements other than gems throw.
            throw new Exception("Unsupported placement: " + placement);
        }

        protected override void AddOfferGameObjectToView(string placement, GameObject offerView)
        {
            View.AddOfferToGems(offerView);
        }

        protected override void ShowStore()
        {
            View.ShowGemsTab();
        }

        public override void HandlePlayerInventoryUpdated()
        {
            Logger.LogDebug("MTX", "[OutOfCurrencyViewMediator] HandlePlayerInventoryUpdated");
            // Any inventory change requests content again, so the offers are re-trimmed against
            // the new deficit.
            RequestStoreContentSignal.Dispatch();
        }
    }
}
