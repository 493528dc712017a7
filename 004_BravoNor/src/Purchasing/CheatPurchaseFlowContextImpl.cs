/*
 * Cheat purchase context that scripts the outcome of a simulated purchase. One configured result
 * is translated into the answer of each stage (SKU validation, platform purchase, fulfilment),
 * along with a configurable delay and SKU. It also keeps a list of fake deferred receipts that the
 * cheat approve and deny commands consume from the front.
 */
using System.Collections.Generic;
using System;

namespace BravoNor.Purchasing
{
    public class CheatPurchaseFlowContextImpl : CheatPurchaseFlowContext
    {
        public string Sku;
        /// <summary>
        /// One result drives all three stage queries; stages it does not name report success.
        /// </summary>
        public CheatPurchaseFlowResult DesiredResult;
        public readonly List<PurchaseReceipt> DeferredPurchaseReceipts = new List<PurchaseReceipt>();
        /// <summary>
        /// Delay in seconds, defaulting to zero.
        /// </summary>
        public float ServiceDelay = 0.0f;

        public void ConfigureSku(string desiredSku)
        {
            Sku = desiredSku;
        }

        public void ConfigureFlow(CheatPurchaseFlowResult desiredResult, float desiredServiceDelay)
        {
            DesiredResult = desiredResult;
            ServiceDelay = desiredServiceDelay;
        }

        public string GetSku()
        {
            return Sku;
        }

        public SkuValidationServiceResults GetSkuValidationServiceResults()
        {
            // Example: PlatformDeferred is not a validation case, so validation reports Valid and
            // only the platform stage reports AskToBuy.
            switch(DesiredResult)
            {
                case CheatPurchaseFlowResult.SkuValidationError: return SkuValidationServiceResults.Error;
                case CheatPurchaseFlowResult.SkuValidationInvalidSku: return SkuValidationServiceResults.Invalid;
                default: return SkuValidationServiceResults.Valid;
            }
        }

        public PlatformPurchaseServiceResults GetPlatformPurchaseServiceResults()
        {
            switch(DesiredResult)
            {
                case CheatPurchaseFlowResult.PlatformDeferred: return PlatformPurchaseServiceResults.AskToBuy;
                case CheatPurchaseFlowResult.PlatformUserCancel: return PlatformPurchaseServiceResults.UserCancel;
                case CheatPurchaseFlowResult.PlatformError: return PlatformPurchaseServiceResults.Error;
                default: return PlatformPurchaseServiceResults.Success;
            }
        }

        public PurchaseFulfillmentServiceResults GetPurchaseFulfillmentServiceResults()
        {
            switch(DesiredResult)
            {
                // Only the four fulfilment failure results change this stage; everything else,
                // including platform failures, gives Success.
                case CheatPurchaseFlowResult.FulfillRvsFailure: return PurchaseFulfillmentServiceResults.RvsFail;
                case CheatPurchaseFlowResult.FulfillError: return PurchaseFulfillmentServiceResults.Error;
                case CheatPurchaseFlowResult.FulfillInsufficientCurrency: return PurchaseFulfillmentServiceResults.InsufficientFunds;
                case CheatPurchaseFlowResult.FulfillAlreadyGranted: return PurchaseFulfillmentServiceResults.PurchasingAlreadyGranted;
                default: return PurchaseFulfillmentServiceResults.Success;
            }
        }

        public float GetServiceDelayInSeconds()
        {
            return ServiceDelay;
        }

        // Simulates having a deferred purchase receipt from SuccessfulSelect
        public void CreateDeferredPurchaseReceipt(string platformSku)
        {
            // The GUID makes each TransactionId unique, which RemoveDeferredPurchaseReceipt relies
            // on to remove just this receipt.
            DeferredPurchaseReceipts.Add(new PurchaseReceipt
            {
                PlatformSku = platformSku,
                TransactionId = "CHEAT-" + Guid.NewGuid().ToString(),
                DeviceId = "CHEAT",
                Platform = PurchasePlatform.Cheat,
                Receipt = "CHEAT",
                SynergyId = "CHEAT",
                AdditionalInfo = string.Empty
            });
        }

        public List<PurchaseReceipt> GetDeferredPurchaseReceipts()
        {
            // Returns the live list, not a copy, so callers see and share later additions and
            // removals.
            return DeferredPurchaseReceipts;
        }

        public void RemoveDeferredPurchaseReceipt(PurchaseReceipt receipt)
        {
            // Matches by TransactionId rather than by reference and removes every entry with that
            // ID; an unknown ID removes nothing.
            DeferredPurchaseReceipts.RemoveAll( ( checkReceipt ) => { return receipt.TransactionId == checkReceipt.TransactionId; } );
        }
    }
}
