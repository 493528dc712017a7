/*
 * Runs a one-click purchase for a catalog SKU id. Execute records the store entry source, retains
 * the command and requests the catalog. The catalog callback resolves the SKU and its id for the
 * current purchasing platform, signals that the flow has started, and hands the platform id to the
 * purchase-or-gem-store handler with HandleCompletion as its callback. HandleCompletion then
 * either starts pack opening or signals that the flow finished, and releases the command.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.LocalDataStore;
using BravoNor.PackOpening;
using ValidationAndParsing;

namespace BravoNor.Purchasing
{
    using Catalog = ValidationAndParsing.Catalog;

    public class StartOneClickPurchaseCommand : HeroesCommand
    {
        [Inject]
        public string SkuId { private get; set; }

        [Inject]
        public CatalogService CatalogService { private get; set; }

        [Inject]
        public PurchasingPlatformProvider PurchasingPlatformProvider { private get; set; }

        [Inject]
        public HandlePurchaseOrPopGemStoreSignal HandlePurchaseOrPopGemStoreSignal { private get; set; }

        [Inject]
        public UnopenedPacksService UnopenedPacksService { private get; set; }

        [Inject]
        public OneClickPurchaseFlowStartedSignal OneClickPurchaseFlowStartedSignal { private get; set; }

        [Inject]
        public OneClickPurchaseFlowFinishedSignal OneClickPurchaseFlowFinishedSignal { private get; set; }

        [Inject]
        public InitializePackOpeningSceneFromPlayerInventorySignal InitializePackOpeningSceneFromPlayerInventorySignal { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }


        public override void Execute()
        {
            // Set before anything can fail, so this fixed value stays in local data even when the
            // purchase never starts.
            LocalDataProvider.GetLocalData ().StoreEntrySource = "Draper";
            ChannelLogger.LogDebug(LogChannels.MTX, "[StartOneClickPurchaseCommand] Execute");
            // Retain keeps the command alive until the asynchronous catalog reply and the purchase
            // handler's callback arrive; every exit path below ends with Release.
            Retain();
            CatalogService.GetCatalog(OnGetCatalogCompletion);
        }

        private void OnGetCatalogCompletion(bool success, Catalog catalog)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[StartOneClickPurchaseCommand] OnGetCatalogCompletion success: " + success);
            // Each early exit releases without dispatching the started signal, so no finished
            // signal is owed.
            if (!success)
            {
                Release();
                return;
            }

            // SkuId is a catalog id here and is translated to a platform id below, whereas
            // TryPurchaseCommand looks SKUs up by platform identifier.
            Sku sku = catalog.GetSku(SkuId);
            if (sku == null)
            {
                Release();
                return;
            }

            string platformSku = sku.GetSkuIdForPlatform(PurchasingPlatformProvider.GetPurchasingPlatform());
            // A SKU with no id for the current platform ends the command without starting the
            // flow.
            if (string.IsNullOrEmpty(platformSku))
            {
                Release();
                return;
            }

            OneClickPurchaseFlowStartedSignal.Dispatch();
            HandlePurchaseOrPopGemStoreSignal.Dispatch(platformSku, HandleCompletion);
        }

        private void HandleCompletion()
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[StartOneClickPurchaseCommand] HandleCompletion");
            // When packs are waiting, the pack opening scene is started instead, and the finished
            // signal is not dispatched on that branch.
            if (UnopenedPacksService.HasPacksToOpen())
            {
                InitializePackOpeningSceneFromPlayerInventorySignal.Dispatch();
            }
            else
            {
                OneClickPurchaseFlowFinishedSignal.Dispatch();
            }
            Release();
        }
    }
}
