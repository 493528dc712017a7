/*
 * Holds settings for a purchase flow: a sku, a desired CheatPurchaseFlowResult and a service delay
 * in seconds. Separate getters return the results for sku validation, platform purchase and
 * fulfillment. Deferred purchase receipts can be created from a platform sku, listed and removed.
 */
using System.Collections.Generic;


#pragma warning disable 67

namespace BravoNor.Purchasing
{
    public interface CheatPurchaseFlowContext
    {
        void ConfigureSku(string desiredSku);

        void ConfigureFlow(CheatPurchaseFlowResult desiredResult, float desiredServiceDelay);

        string GetSku();

        SkuValidationServiceResults GetSkuValidationServiceResults();

        PlatformPurchaseServiceResults GetPlatformPurchaseServiceResults();

        PurchaseFulfillmentServiceResults GetPurchaseFulfillmentServiceResults();

        float GetServiceDelayInSeconds();

        void CreateDeferredPurchaseReceipt(string platformSku);

        List<PurchaseReceipt> GetDeferredPurchaseReceipts();
        void RemoveDeferredPurchaseReceipt(PurchaseReceipt receipt);
    }
}
