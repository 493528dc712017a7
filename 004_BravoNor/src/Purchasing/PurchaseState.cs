/*
 * Names the stages of a purchase, from catalog lookup and SKU validation through fulfillment to
 * the per-currency metrics steps.
 */
namespace BravoNor.Purchasing
{
    public enum PurchaseState
    {
        Inactive,
        GetCatalogInfo,
        ValidatingSku,
        DeterminePurchaseType,
        PlatformPurchase,
        GetCatalogInfoForFulfillment,
        Fulfillment,
        DetermineMetricsType,
        SendPurchaseWithGemsMetrics,
        SendGemPurchaseWithCashMetrics,
        SendPurchaseWithSilverMetrics
    }
}
