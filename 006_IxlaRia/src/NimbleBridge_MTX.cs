using System;
using System.Runtime.InteropServices;
using AOT;

/// <summary>
/// In-app purchases through the platform store: the catalog, and a purchase going from the
/// receipt through the item grant to the finalize, each stage answered by a transaction callback
/// on the main thread. A transaction the store answered with an error carries it in GetError.
/// </summary>
public class NimbleBridge_MTX
{
    /// <summary>
    /// One signature serves every stage. Only the callback data pointer tells which managed
    /// callback runs.
    /// </summary>
    private delegate void BridgeTransactionCallback(IntPtr transactionPtr, IntPtr callbackDataPtr);

    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTX_purchaseItem(string sku, BridgeTransactionCallback receiptCallback, IntPtr receiptCallbackData, BridgeTransactionCallback purchaseCallback, IntPtr purchaseCallbackData);
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTX_itemGranted(string transactionId, int itemType, BridgeTransactionCallback callback, IntPtr callbackData);
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTX_finalizeTransaction(string transactionId, BridgeTransactionCallback callback, IntPtr callbackData);
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTX_resumeTransaction(string transactionId,
        BridgeTransactionCallback receiptCallback, IntPtr receiptCallbackData,
        BridgeTransactionCallback purchaseCallback, IntPtr purchaseCallbackData,
        BridgeTransactionCallback itemGrantedCallback, IntPtr itemGrantedCallbackData,
        BridgeTransactionCallback finalizeCallback, IntPtr finalizeCallbackData);
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTX_getRecoveredTransactions();
    [DllImport("NimbleCInterface")]
    private static extern IntPtr NimbleBridge_MTX_getAvailableCatalogItems();
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MTX_refreshAvailableCatalogItems();
    [DllImport("NimbleCInterface")]
    private static extern void NimbleBridge_MTX_disposeArray(IntPtr array);

    /// <summary>
    /// Each call wraps the pointer in a new owning handle, so every stage hands the caller a
    /// separate transaction object.
    /// </summary>
    [MonoPInvokeCallback(typeof(BridgeTransactionCallback))]
    private static void OnTransactionCallback(IntPtr transactionPtr, IntPtr callbackDataPtr) {
        NimbleBridge_CallbackHelper helper = NimbleBridge_CallbackHelper.Get();

        NimbleBridge_MTXTransaction transaction = new NimbleBridge_MTXTransaction(transactionPtr);
        MTXTransactionCallback callback = (MTXTransactionCallback)helper.GetData(callbackDataPtr);
        helper.RunOnMainThread(() => callback(transaction));
    }

    private NimbleBridge_MTX() {}

    public static NimbleBridge_MTX GetComponent() {
        return new NimbleBridge_MTX();
    }

    /// <summary>
    /// Each call stores a separate entry, so a purchase stores two and a resume stores four.
    /// </summary>
    private static IntPtr MakeCallbackData(MTXTransactionCallback callback) {
        return NimbleBridge_CallbackHelper.Get().MakeCallbackData(callback);
    }

    /// <summary>
    /// The returned error tells whether the purchase could start; its outcome comes later through
    /// the callbacks.
    /// </summary>
    public NimbleBridge_Error PurchaseItem(string sku, MTXTransactionCallback receiptCallback, MTXTransactionCallback purchaseCallback) {
        // Receipt and purchase share OnTransactionCallback but get separate data, so each reaches
        // its own delegate.
        return new NimbleBridge_Error(NimbleBridge_MTX_purchaseItem(sku, OnTransactionCallback, MakeCallbackData(receiptCallback), OnTransactionCallback, MakeCallbackData(purchaseCallback)));
    }

    public NimbleBridge_Error ItemGranted(string transactionId, NimbleBridge_MTXCatalogItem.Type itemType, MTXTransactionCallback callback) {
        // The cast gives the native item-type integer, which is why the enum values must match it.
        return new NimbleBridge_Error(NimbleBridge_MTX_itemGranted(transactionId, (int)itemType, OnTransactionCallback, MakeCallbackData(callback)));
    }

    public NimbleBridge_Error FinalizeTransaction(string transactionId, MTXTransactionCallback callback) {
        return new NimbleBridge_Error(NimbleBridge_MTX_finalizeTransaction(transactionId, OnTransactionCallback, MakeCallbackData(callback)));
    }

    public NimbleBridge_Error ResumeTransaction(string transactionId, MTXTransactionCallback receiptCallback, MTXTransactionCallback purchaseCallback,
                                                MTXTransactionCallback itemGrantedCallback, MTXTransactionCallback finalizeCallback) {
        // Argument pairs follow the native order: receipt, purchase, item granted, finalize.
        return new NimbleBridge_Error(NimbleBridge_MTX_resumeTransaction(transactionId,
            OnTransactionCallback, MakeCallbackData(receiptCallback),
            OnTransactionCallback, MakeCallbackData(purchaseCallback),
            OnTransactionCallback, MakeCallbackData(itemGrantedCallback),
            OnTransactionCallback, MakeCallbackData(finalizeCallback)));
    }

    /// <summary>
    /// Transactions left unfinished by an earlier run.
    /// </summary>
    public NimbleBridge_MTXTransaction[] GetRecoveredTransactions() {
        // The native array is released in the finally, also when conversion throws. Each element
        // is then held by its own wrapper.
        IntPtr array = NimbleBridge_MTX_getRecoveredTransactions();
        try {
            return MarshalUtility.ConvertPtrToArray<NimbleBridge_MTXTransaction>(array, ptr => new NimbleBridge_MTXTransaction(ptr));
        }
        finally {
            NimbleBridge_MTX_disposeArray(array);
        }
    }

    public NimbleBridge_MTXCatalogItem[] GetAvailableCatalogItems() {
        IntPtr array = NimbleBridge_MTX_getAvailableCatalogItems();
        try {
            return MarshalUtility.ConvertPtrToArray<NimbleBridge_MTXCatalogItem>(array, ptr => new NimbleBridge_MTXCatalogItem(ptr));
        }
        finally {
            NimbleBridge_MTX_disposeArray(array);
        }
    }

    /// <summary>
    /// Ends with the notification "nimble.notification.mtx.refreshcatalogfinished".
    /// </summary>
    public void RefreshAvailableCatalogItems() {
        // Returns at once. The refreshed list is read with GetAvailableCatalogItems after the
        // notification.
        NimbleBridge_MTX_refreshAvailableCatalogItems();
    }
}
