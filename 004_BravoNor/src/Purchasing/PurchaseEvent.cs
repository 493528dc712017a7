/*
 * Lists purchase events: the requests, service outcomes, and which of three payment kinds applies.
 */
namespace BravoNor.Purchasing
{
    public enum PurchaseEvent
    {
        PurchaseRequested,
        FulfillmentRequested,
        ServiceFailure,
        ServiceSuccess,
        IsPlatformPurchase,
        IsPurchaseWithGems,
        IsPurchaseWithSilver
    }
}
