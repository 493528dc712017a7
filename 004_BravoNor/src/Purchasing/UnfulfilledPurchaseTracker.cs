/*
 * Keeps a list of receipts for purchases not yet fulfilled, which can be registered, read back and
 * removed.
 */
using System.Collections.Generic;

namespace BravoNor.Purchasing
{
    public interface UnfulfilledPurchaseTracker
    {
        List<PurchaseReceipt> GetUnfulfilledPurchaseReceipts();
        void RegisterUnfulfilledPurchaseReceipt(PurchaseReceipt receipt);
        void RemoveUnfulfilledPurchaseReceipt(PurchaseReceipt receipt);
    }
}
