/*
 * Purchase flow outcomes, grouped by stage: sku validation, platform, fulfillment, then Success
 * last.
 */
namespace BravoNor.Purchasing
{
    public enum CheatPurchaseFlowResult
    {
        SkuValidationInvalidSku,
        SkuValidationError,
        PlatformDeferred,
        PlatformUserCancel,
        PlatformError,
        FulfillRvsFailure,
        FulfillInsufficientCurrency,
        FulfillAlreadyGranted,
        FulfillError,
        Success,
    };
}
