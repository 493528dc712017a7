/*
 * Adapts the Nimble MTX bridge to the Heroes purchase interfaces. Every bridge error or
 * transaction handed back is wrapped in a fresh HeroesNimbleErrorWrapper or
 * HeroesNimbleMtxTransactionWrapper. Every caller callback is adapted by a lambda that wraps the
 * bridge transaction before passing it on. Wrappers keep only a reference to their bridge object
 * and forward each call to it. Methods that return an error never return null from this code, so
 * callers check IsNull on the wrapper instead.
 */
namespace BravoNor.Application
{
    public class HeroesNimbleMtxFactoryImpl : HeroesNimbleMtxFactory
    {
        /// <summary>
        /// Each call builds a new HeroesNimbleMtx around the bridge component.
        /// </summary>
        public HeroesNimbleMtxWrapper GetInstance()
        {
            return new HeroesNimbleMtx(NimbleBridge_MTX.GetComponent());
        }
    }

    public class HeroesNimbleErrorWrapper : HeroesNimbleError
    {
        private readonly NimbleBridge_Error NimbleBridgeError;

        public HeroesNimbleErrorWrapper(NimbleBridge_Error error)
        {
            NimbleBridgeError = error;
        }

        /// <summary>
        /// Whether the bridge error is null is reported through this call, because the wrapper
        /// itself is always a real object.
        /// </summary>
        public bool IsNull()
        {
            return NimbleBridgeError.IsNull();
        }

        public uint GetCode()
        {
            // Converted with an explicit uint cast; in C#'s default unchecked context a negative
            // value such as -1 would come out as 4294967295.
            return (uint)NimbleBridgeError.GetCode();
        }

        public string GetReason()
        {
            return NimbleBridgeError.GetReason();
        }

        public HeroesNimbleError GetCause()
        {
            // The cause is always wrapped, even when the bridge has none, so check IsNull on the
            // result before reading its fields.
            return new HeroesNimbleErrorWrapper(NimbleBridgeError.GetCause());
        }

        public string GetDomain()
        {
            return NimbleBridgeError.GetDomain();
        }
    }

    public class HeroesNimbleMtxTransactionWrapper : HeroesNimbleMtxTransaction
    {
        private readonly NimbleBridge_MTXTransaction NimbleBridgeMtxTransaction;

        public HeroesNimbleMtxTransactionWrapper(NimbleBridge_MTXTransaction transaction)
        {
            NimbleBridgeMtxTransaction = transaction;
        }

        public string GetTransactionId()
        {
            return NimbleBridgeMtxTransaction.GetTransactionId();
        }

        public string GetItemSku()
        {
            return NimbleBridgeMtxTransaction.GetItemSku();
        }

        /// <summary>
        /// State and type are returned as the bridge's own nested enums rather than Heroes types.
        /// </summary>
        public NimbleBridge_MTXTransaction.State GetTransactionState()
        {
            return NimbleBridgeMtxTransaction.GetTransactionState();
        }

        public NimbleBridge_MTXTransaction.Type GetTransactionType()
        {
            return NimbleBridgeMtxTransaction.GetTransactionType();
        }

        public float GetPriceDecimal()
        {
            return NimbleBridgeMtxTransaction.GetPriceDecimal();
        }

        public double GetTimestamp()
        {
            return NimbleBridgeMtxTransaction.GetTimestamp();
        }

        public string GetReceipt()
        {
            return NimbleBridgeMtxTransaction.GetReceipt();
        }

        public string GetAdditionalInfo()
        {
            return NimbleBridgeMtxTransaction.GetAdditionalInfo();
        }

        public HeroesNimbleError GetError()
        {
            return new HeroesNimbleErrorWrapper(NimbleBridgeMtxTransaction.GetError());
        }
    }

    public class HeroesNimbleMtx : HeroesNimbleMtxWrapper
    {
        private readonly NimbleBridge_MTX NimbleBridgeMtx;

        public HeroesNimbleMtx(NimbleBridge_MTX wrappedNimbleMtx)
        {
            NimbleBridgeMtx = wrappedNimbleMtx;
        }

        public void RefreshAvailableCatalogItems()
        {
            NimbleBridgeMtx.RefreshAvailableCatalogItems();
        }

        public NimbleBridge_MTXCatalogItem[] GetAvailableCatalogItems()
        {
            return NimbleBridgeMtx.GetAvailableCatalogItems();
        }

        public HeroesNimbleError PurchaseItem(string sku, HeroesMtxTransactionCallback receiptCallback, HeroesMtxTransactionCallback purchaseCallback)
        {
            // The two lambdas capture the caller's callbacks; a null callback fails with
            // NullReferenceException only when the bridge invokes that lambda.
            return new HeroesNimbleErrorWrapper(NimbleBridgeMtx.PurchaseItem(sku, (transaction) => { receiptCallback(new HeroesNimbleMtxTransactionWrapper(transaction)); }, (transaction) => { purchaseCallback(new HeroesNimbleMtxTransactionWrapper(transaction)); }));
        }

        public void FinalizeTransaction(string transactionId, HeroesMtxTransactionCallback callback)
        {
            NimbleBridgeMtx.FinalizeTransaction(transactionId, (transaction) => { callback(new HeroesNimbleMtxTransactionWrapper(transaction)); });
        }

        public HeroesNimbleMtxTransaction[] GetRecoveredTransactions()
        {
            // Builds an array of the same length and order, one wrapper per recovered transaction;
            // an empty bridge array gives an empty result.
            NimbleBridge_MTXTransaction[] recoveredTransactions = NimbleBridgeMtx.GetRecoveredTransactions();
            HeroesNimbleMtxTransaction[] heroesRecoveredTransactions = new HeroesNimbleMtxTransaction[recoveredTransactions.Length];
            for (int i = 0; i < recoveredTransactions.Length; i++)
            {
                NimbleBridge_MTXTransaction recoveredTransaction = recoveredTransactions[i];
                heroesRecoveredTransactions[i] = new HeroesNimbleMtxTransactionWrapper(recoveredTransaction);
            }
            return heroesRecoveredTransactions;
        }

        public HeroesNimbleError ItemGranted(string transactionId, NimbleBridge_MTXCatalogItem.Type itemType, HeroesMtxTransactionCallback callback)
        {
            return new HeroesNimbleErrorWrapper(NimbleBridgeMtx.ItemGranted(transactionId, itemType, (transaction) => { callback(new HeroesNimbleMtxTransactionWrapper(transaction)); }));
        }

        public HeroesNimbleError ResumeTransaction(string transactionId,
            HeroesMtxTransactionCallback receiptCallback,
            HeroesMtxTransactionCallback purchaseCallback,
            HeroesMtxTransactionCallback itemGrantedCallback,
            HeroesMtxTransactionCallback finalizeCallback)
        {
            // Each of the four stage callbacks gets its own adapter lambda, so the bridge reports
            // each stage to the matching caller callback with a wrapped transaction.
            return new HeroesNimbleErrorWrapper(NimbleBridgeMtx.ResumeTransaction(transactionId,
                (transaction) => { receiptCallback(new HeroesNimbleMtxTransactionWrapper(transaction)); },
                (transaction) => { purchaseCallback(new HeroesNimbleMtxTransactionWrapper(transaction)); },
                (transaction) => { itemGrantedCallback(new HeroesNimbleMtxTransactionWrapper(transaction)); },
                (transaction) => { finalizeCallback(new HeroesNimbleMtxTransactionWrapper(transaction)); }));
        }
    }
}
