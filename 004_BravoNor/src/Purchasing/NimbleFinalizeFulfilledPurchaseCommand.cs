/*
 * Finalizes one purchase transaction with Nimble. It fetches the Nimble catalog and finds the item
 * whose sku matches the receipt. Depending on WasPurchaseActuallyFulfilled, it then either reports
 * the item as granted before finalizing or finalizes directly. The command stays retained from
 * Execute until FinalizeTransactionCallback runs. An early exit happens when the catalog fails or
 * the sku is absent, and then nothing is finalized.
 */
using BravoNor.Application;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    public class NimbleFinalizeFulfilledPurchaseCommand : HeroesCommand
    {
        [Inject]
        public PurchaseReceipt PurchaseReceipt { private get; set; }

        [Inject]
        public bool WasPurchaseActuallyFulfilled { private get; set; }

        [Inject]
        public HeroesNimbleMtxFactory HeroesNimbleMtxFactory { private get; set; }

        [Inject]
        public NimbleCatalogProvider NimbleCatalogProvider { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public override void Execute()
        {
            Retain();
            Logger.LogDebug("MTX", "[NimbleFinalizeFulfilledPurchaseCommand] Execute (Id: " + PurchaseReceipt.TransactionId + ", Sku: " + PurchaseReceipt.PlatformSku + ")");

            NimbleCatalogProvider.GetNimbleCatalog(GetNimbleCatalogCallback);
        }

        private void GetNimbleCatalogCallback(bool result, NimbleBridge_MTXCatalogItem[] items)
        {
            // Without a catalog, the item type that ItemGranted needs cannot be found, so the
            // transaction is left unfinalized.
            if (!result)
            {
                Logger.LogWarning("MTX", "[NimbleFinalizeFulfilledPurchaseCommand] Failed to get NimbleCatalog! Not finalizing purchase of " + PurchaseReceipt.PlatformSku);
                Release();
                return;
            }

            NimbleBridge_MTXCatalogItem item = null;
            // The loop does not stop at the first match, so if several items share the sku, the
            // last one is used.
            foreach (NimbleBridge_MTXCatalogItem i in items)
            {
                if (i.GetSku() == PurchaseReceipt.PlatformSku)
                {
                    item = i;
                }
            }
            if (item == null)
            {
                Logger.LogWarning("MTX", "[NimbleFinalizeFulfilledPurchaseCommand] " + PurchaseReceipt.PlatformSku + " is not in Nimble, skipping finalize");
                Release();
                return;
            }

            // if the purchase was fulfilled, tell Nimble that the item was granted to the player
            if (WasPurchaseActuallyFulfilled)
            {
                // checking the error is a sanity check to ensure we don't continue the flow until ItemGranted has completed on the Nimble side
                HeroesNimbleError error = HeroesNimbleMtxFactory.GetInstance().ItemGranted(PurchaseReceipt.TransactionId, item.GetItemType(), ItemGrantedCallback);
                // A non-null error means ItemGranted failed, so the transaction is finalized here
                // directly instead of waiting on ItemGrantedCallback.
                if (!error.IsNull())
                {
                    Logger.LogWarning("MTX", "[NimbleFinalizeFulfilledPurchaseCommand] Got error result from ItemGranted (Code: " + error.GetCode() + ", Reason: " + error.GetReason() + ")");
                    HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(PurchaseReceipt.TransactionId, FinalizeTransactionCallback);
                }
            }
            // if the purchase wasn't granted, finalize the transaction directly
            else
            {
                HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(PurchaseReceipt.TransactionId, FinalizeTransactionCallback);
            }
        }

        /// <summary>
        /// Finalizing is chained after the grant callback, so FinalizeTransaction starts only once
        /// ItemGranted has completed on the Nimble side.
        /// </summary>
        private void ItemGrantedCallback(HeroesNimbleMtxTransaction transaction)
        {
            // let Nimble finish the transaction
            HeroesNimbleMtxFactory.GetInstance().FinalizeTransaction(PurchaseReceipt.TransactionId, FinalizeTransactionCallback);
        }

        /// <summary>
        /// Every path that reaches FinalizeTransaction ends here, and this is the only release once
        /// a matching item has been found.
        /// </summary>
        private void FinalizeTransactionCallback(HeroesNimbleMtxTransaction transaction)
        {
            Logger.LogDebug("MTX", "[NimbleFinalizeFulfilledPurchaseCommand] Transaction finalized");
            Release();
        }
    }
}
