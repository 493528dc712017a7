/*
 * Entry point for a purchase by platform SKU id. It retains the command, fetches the catalog and
 * resolves the SKU. It then routes to the cheat flow or the real flow depending on DebugConfig,
 * releasing in every branch.
 */
using BravoNor.Engine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Cheats;
using ValidationAndParsing;

namespace BravoNor.Purchasing
{
    using Catalog = ValidationAndParsing.Catalog;

    public class TryPurchaseCommand : HeroesCommand
    {
        [Inject]
        public string SkuId { private get; set; }

        [Inject]
        public CatalogService CatalogService { private get; set; }

        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject]
        public InitiatePurchaseSignal InitiatePurchaseSignal { private get; set; }

        [Inject]
        public InitiateCheatPurchaseSignal InitiateCheatPurchaseSignal { private get; set; }

        [Inject]
        public ShowCheatPurchaseFlowSelectorSignal ShowCheatPurchaseFlowSelectorSignal { private get; set; }

        [Inject]
        public DebugConfig DebugConfig { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }


        public override void Execute()
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[TryPurchaseCommand] Execute");
            // Held until the catalog callback arrives, because GetCatalog answers through a
            // callback.
            Retain();

            CatalogService.GetCatalog(OnGetCatalogCompletion);
        }

        private void OnGetCatalogCompletion(bool success, Catalog catalog)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[TryPurchaseCommand] OnGetCatalogCompletion success: " + success);
            if (!success)
            {
                Release();
                return;
            }

            // SkuId is matched as a platform identifier, not a catalog id; an unknown id ends the
            // command without any signal.
            Sku sku = catalog.GetSkuFromPlatformIdentifier(SkuId);
            if (sku == null)
            {
                Release();
                return;
            }

            if (DebugConfig.UseCheatsPurchaseFlow)
            {
                ChannelLogger.LogDebug(LogChannels.MTX, "[TryPurchaseCommand] OnGetCatalogCompletion using cheats flow");
                // Items priced in gems or silver complete straight away through the cheat context
                // configured for Success. Other currencies open the cheat flow selector for this
                // SKU instead.
                if (sku.Currency == "gems" || sku.Currency == "silver")
                {
                    CheatPurchaseFlowContext.ConfigureFlow(CheatPurchaseFlowResult.Success, 1f);
                    InitiateCheatPurchaseSignal.Dispatch();
                }
                else
                {
                    ShowCheatPurchaseFlowSelectorSignal.Dispatch(SkuId);
                }
            }
            else
            {
                ChannelLogger.LogDebug(LogChannels.MTX, "[TryPurchaseCommand] OnGetCatalogCompletion using real flow");
                InitiatePurchaseSignal.Dispatch(SkuId);
            }
            // Released right after the dispatch; the command does not wait for the purchase itself
            // to finish.
            Release();
        }
    }
}
