/*
 * Decides whether a purchase of the injected sku can go ahead. It loads the catalog, looks up the
 * sku and checks the player's gems or silver against its cost. A gem shortfall opens the gem store
 * with the sku and the signal's action, and a silver shortfall shows an error dialog whose
 * dismissal runs that action. Otherwise the purchase request is dispatched with HandleCompletion
 * as its callback. The command stays retained until one of these paths releases it.
 */
using System;
using BravoNor.Common;
using ValidationAndParsing;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Inventory;

namespace BravoNor.Purchasing
{
    using Catalog = ValidationAndParsing.Catalog;

    public class HandlePurchaseOrPopGemStoreCommand : HeroesCommand
    {
        private const string OUT_OF_SILVER_ERROR_DIALOG_LOC_KEY = "OOC_STORE_TITLE";

        [Inject]
        public string Sku { private get; set; }

        [Inject]
        public Action ActionFromSignal { private get; set; }

        [Inject]
        public CatalogService CatalogService { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get;  set; }

        [Inject]
        public HandlePurchaseRequestSignal HandlePurchaseRequestSignal { private get; set; }

        [Inject]
        public ShowGemStoreSignal ShowGemStoreSignal { private get; set; }

        [Inject]
        public ShowGenericErrorMessageBoxSignal ShowGenericErrorMessageBoxSignal { private get;  set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get;  set; }

        public override void Execute()
        {
            ChannelLogger.LogDebug("MTX", "[HandlePurchaseOrPopGemStoreCommand] Execute");
            Retain();
            CatalogService.GetCatalog(HandleGetSkuInfo);     //Callback succeeds or fails, never hangs
        }

        private void HandleGetSkuInfo(bool success, Catalog catalog)
        {
            ChannelLogger.LogDebug("MTX", string.Format("[HandlePurchaseOrPopGemStoreCommand] HandleGetSkuInfo success: {0}", success));
            // A failed catalog load or an unknown sku only releases the command; ActionFromSignal
            // is not invoked on these paths.
            if (!success)
            {
                Release();
                return;
            }
            var skuInfo = catalog.GetSkuFromPlatformIdentifier(Sku);
            if (skuInfo == null)
            {
                ChannelLogger.LogDebug("MTX", "[HandlePurchaseOrPopGemStoreCommand] HandleGetSkuInfo Could not get sku from platformIdentifier: " + Sku);
                Release();
                return;
            }
            // Only the currencies "gems" and "silver" are checked; a sku priced in any other
            // currency goes straight to the purchase request.
            if (skuInfo.Currency == "gems")
            {
                PlayerInventory inventory = PlayerInventoryHolder.GetLocalPlayerInventory();
                // Example: a 100-gem sku with 80 gems in total opens the gem store instead of
                // purchasing.
                if(inventory.GetTotalGems() < skuInfo.Cost)
                {
                    ChannelLogger.LogDebug("MTX", "[HandlePurchaseOrPopGemStoreCommand] HandleGetSkuInfo Not enough gems for purchase");
                    // The command is released before the gem store is shown, and ActionFromSignal
                    // is handed to the store rather than called here.
                    HandleCompletion();

                    // Go straight to the Gem Store
                    // If Player bought Gems, the flow will continue 
                    ShowGemStoreSignal.Dispatch(skuInfo, ActionFromSignal);
                    return;
                }
            }
            if (skuInfo.Currency == "silver")
            {
                PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
                // Silver is compared against GetAvailableSilver, while gems are compared against
                // GetTotalGems.
                if(playerInventory.GetAvailableSilver() < skuInfo.Cost)
                {
                    ChannelLogger.LogDebug("MTX", "[HandlePurchaseOrPopGemStoreCommand] HandleGetSkuInfo Not enough silver for purchase");
                    HandleCompletion();
                    ShowNotEnoughSilverDialog();
                    return;
                }
            }
           
            // The command stays retained until the purchase request handler invokes
            // HandleCompletion.
            HandlePurchaseRequestSignal.Dispatch(Sku, HandleCompletion);
        }

        private void ShowNotEnoughSilverDialog()
        {
            // The message text is the key held in OUT_OF_SILVER_ERROR_DIALOG_LOC_KEY, not display
            // text.
            ShowGenericErrorMessageBoxSignal.Dispatch(new GenericErrorMessageBoxParameters
            {
                AutomationId = "NotEnoughSilver",
                MessageText = OUT_OF_SILVER_ERROR_DIALOG_LOC_KEY,
                OnDialogDismissed = ActionFromSignal
            });
        }

        private void HandleCompletion()
        {
            ChannelLogger.LogDebug("MTX", "[HandlePurchaseOrPopGemStoreCommand] HandleCompletion");
            Release();
        }
    }
}
