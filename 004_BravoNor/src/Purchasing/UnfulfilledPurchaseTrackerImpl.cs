/*
 * Keeps an in-memory list of purchase receipts that are not yet fulfilled, keyed by TransactionId.
 * Registering a receipt adds it and raises UnfulfilledReceiptRegisteredSignal, but only when no
 * receipt with that id is already present. Removal drops every entry with the given id.
 */
using System.Collections.Generic;
using strange.extensions.signal.impl;
using BravoNor.Engine;

namespace BravoNor.Purchasing
{
    public class UnfulfilledReceiptRegisteredSignal : Signal<PurchaseReceipt>
    {
    }

    public class UnfulfilledPurchaseTrackerImpl : UnfulfilledPurchaseTracker
    {
        [Inject]
        public UnfulfilledReceiptRegisteredSignal UnfulfilledReceiptRegisteredSignal { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        private readonly List<PurchaseReceipt> UnfulfilledPurchaseReceipts = new List<PurchaseReceipt> ();

        /// <summary>
        /// Returns a new list, so callers can change it without touching the tracked list; the
        /// receipt objects themselves are shared.
        /// </summary>
        public List<PurchaseReceipt> GetUnfulfilledPurchaseReceipts()
        {
            var receipts = new List<PurchaseReceipt> ();
            receipts.AddRange (UnfulfilledPurchaseReceipts);
            return receipts;
        }

        public void RegisterUnfulfilledPurchaseReceipt(PurchaseReceipt receipt)
        {
            if (AddReceiptIfNotAlreadyRegistered (receipt)) {
                // A repeated registration of the same TransactionId is ignored and does not
                // dispatch again.
                UnfulfilledReceiptRegisteredSignal.Dispatch (receipt);
            }
        }

        public void RemoveUnfulfilledPurchaseReceipt(PurchaseReceipt receipt)
        {
            Logger.LogDebug (LogChannels.MTX, "[UnfulfilledPurchaseTracker] RemoveReceipt (Id: " + receipt.TransactionId + ", Sku: " + receipt.PlatformSku + ")");
            // Removing an id that is not tracked leaves the list unchanged.
            UnfulfilledPurchaseReceipts.RemoveAll (checkReceipt => receipt.TransactionId == checkReceipt.TransactionId);
        }

        private bool AddReceiptIfNotAlreadyRegistered (PurchaseReceipt receipt)
        {
            Logger.LogDebug (LogChannels.MTX, "[UnfulfilledPurchaseTracker] AddReceipt (Id: " + receipt.TransactionId + ", Sku: " + receipt.PlatformSku + ")");
            // Matching is by TransactionId only, so a second receipt with the same id but
            // different other fields is not stored.
            if (UnfulfilledPurchaseReceipts.FindIndex (candidate => candidate.TransactionId == receipt.TransactionId) == -1) {
                UnfulfilledPurchaseReceipts.Add (receipt);
                return true;
            }
            return false;
        }
    }
}
