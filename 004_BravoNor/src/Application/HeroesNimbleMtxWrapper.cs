namespace BravoNor.Application
{
    /// <summary>
    /// The platform SDK's billing service: the catalog, purchases and the transactions to recover.
    /// </summary>
    public interface HeroesNimbleMtxWrapper
    {
        void RefreshAvailableCatalogItems();

        NimbleBridge_MTXCatalogItem[] GetAvailableCatalogItems();

        /// <summary>
        /// Takes separate callbacks for the receipt step and the purchase step, and returns a
        /// HeroesNimbleError.
        /// </summary>
        HeroesNimbleError PurchaseItem(string sku, HeroesMtxTransactionCallback receiptCallback, HeroesMtxTransactionCallback purchaseCallback);

        void FinalizeTransaction(string transactionId, HeroesMtxTransactionCallback callback);

        HeroesNimbleMtxTransaction[] GetRecoveredTransactions();

        HeroesNimbleError ItemGranted(string transactionId, NimbleBridge_MTXCatalogItem.Type itemType, HeroesMtxTransactionCallback callback);

        /// <summary>
        /// Takes one callback for each step: receipt, purchase, item granted and finalize. These
        /// are the same steps PurchaseItem, ItemGranted and FinalizeTransaction take one by one.
        /// </summary>
        HeroesNimbleError ResumeTransaction(string transactionId,
            HeroesMtxTransactionCallback receiptCallback,
            HeroesMtxTransactionCallback purchaseCallback,
            HeroesMtxTransactionCallback itemGrantedCallback,
            HeroesMtxTransactionCallback finalizeCallback);
    }
}
