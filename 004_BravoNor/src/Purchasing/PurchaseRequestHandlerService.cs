/*
 * Entry point for buying a SKU, or for finishing a receipt that was paid but not yet fulfilled.
 * Both calls report one result that folds SKU validation, platform purchase and fulfillment
 * outcomes into a single enum.
 */
using System;

namespace BravoNor.Purchasing
{
    public interface PurchaseRequestHandlerService
    {
        void RequestPurchase(string sku, Action<PurchaseRequestResult> onCompletion);
        void RequestFulfillment(PurchaseReceipt unfulfilledPurchaseReceipt, Action<PurchaseRequestResult> onCompletion);
    }
    public enum PurchaseRequestResult
    {
        /// <summary>
        /// Unknown comes first, so it is the default of an unset result.
        /// </summary>
        Unknown,
        SkuValidationInvalid,
        SkuValidationError,
        PlatformPurchaseDelayedApproval,
        PlatformPurchaseError,
        PlatformPurchaseUserCancel,
        PlatformPurchaseErrorNotMessagedByGame,
        PlatformPurchaseErrorNotCharged,
        FulfillRvsFailure,
        FulfillInsufficientCurrency,
        FulfillAlreadyGranted,
        FulfillError,
        Success
    }
}
