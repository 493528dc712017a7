/*
 * Grants purchased goods after payment, with one request interface for each payment kind. Cash
 * takes a platform receipt, and gems and silver each take their own commit request. Every request
 * reports back asynchronously through one shared result enum, so callers can branch the same way
 * whatever the currency. The result enum keeps insufficient funds and already-granted apart from a
 * general error.
 */
using BravoNor.Engine.Dtos;
using System;

namespace BravoNor.Purchasing
{
    /// <summary>
    /// Grants the goods of a purchase in any currency: cash (from the receipt), gems or silver.
    /// </summary>
    public interface PurchaseFulfillmentService : PurchaseWithCashFulfillmentService, PurchaseWithGemsFulfillmentService, PurchaseWithSilverFulfillmentService
    {
    }

    public interface PurchaseWithGemsFulfillmentService
    {
        void RequestPurchaseWithGemFulfillment(CommitGemsPurchaseRequestDto requestDto, Action<PurchaseFulfillmentServiceResults> onCompletion);
    }

    public interface PurchaseWithCashFulfillmentService
    {
        void RequestPurchaseWithCashFulfillment(PurchaseReceipt receipt, Action<PurchaseFulfillmentServiceResults> onCompletion);
    }

    public interface PurchaseWithSilverFulfillmentService
    {
        void RequestPurchaseWithSilverFulfillment(CommitPurchaseWithSilverRequest request, Action<PurchaseFulfillmentServiceResults> onCompletion);
    }

    public enum PurchaseFulfillmentServiceResults
    {
        /// <summary>
        /// Unknown is the first member, so it is the value of any result field left unset.
        /// </summary>
        Unknown,
        RvsFail,
        InsufficientFunds,
        PurchasingAlreadyGranted,
        Error,
        Success
    }
}
