/*
 * Simulates a platform store purchase without contacting a store. RequestPurchase stores the
 * caller's callback and starts a coroutine. The coroutine waits for the delay read from
 * CheatPurchaseFlowContext, then takes the result that context supplies. On Success it builds a
 * placeholder receipt, and on AskToBuy it has the context create a deferred receipt. It then hands
 * the result and receipt to the stored callback.
 */
using BravoNor.Cheats;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;

using System.Collections;
using UnityEngine;

namespace BravoNor.Purchasing
{
    public class CheatPurchaseFlowPlatformPurchaseService : PlatformPurchaseService
    {
        /// <summary>
        /// Holds only the latest caller's callback, so a coroutine still running from an earlier
        /// request reports to whichever callback was stored last.
        /// </summary>
        private System.Action<PlatformPurchaseServiceResults, PurchaseReceipt> OnCompletion;
        
        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public void RequestPurchase(string platformSku, System.Action<PlatformPurchaseServiceResults, PurchaseReceipt> onCompletion)
        {
            ChannelLogger.LogDebug(LogChannels.MTX, "[CheatPurchaseFlowPlatformPurchaseService] RequestPurchase");
            // The callback must be stored before the coroutine starts because the coroutine reads
            // it when it finishes.
            OnCompletion = onCompletion;
            RoutineRunner.StartCoroutine(FakeServiceCall(platformSku));
        }

        private IEnumerator FakeServiceCall(string platformSku)
        {
            // The delay and the result are read from the context when the coroutine runs, not when
            // the request is made.
            yield return new UnityEngine.WaitForSeconds(CheatPurchaseFlowContext.GetServiceDelayInSeconds());

            var serviceResult = CheatPurchaseFlowContext.GetPlatformPurchaseServiceResults();
            // The receipt stays null for every result except Success, including AskToBuy.
            PurchaseReceipt receipt = null;

            switch (serviceResult)
            {
                case PlatformPurchaseServiceResults.Success:
                    receipt = new PurchaseReceipt
                    {
                        PlatformSku = platformSku,
                        TransactionId = "CHEAT-" + System.Guid.NewGuid(),
                        DeviceId = "CHEAT",
                        Platform = PurchasePlatform.Cheat,
                        Receipt = "CHEAT",
                        SynergyId = "CHEAT",
                        AdditionalInfo = string.Empty
                    };
                break;
                case PlatformPurchaseServiceResults.AskToBuy:
                    CheatPurchaseFlowContext.CreateDeferredPurchaseReceipt(platformSku);
                    break;
            }

            // Invoked exactly once per request, after the delay, whatever result the context
            // chose.
            OnCompletion(serviceResult, receipt);
        }
    }
}
