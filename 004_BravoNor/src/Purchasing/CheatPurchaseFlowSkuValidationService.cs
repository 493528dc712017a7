/*
 * Stands in for SKU validation in the cheat purchase flow. ValidateSku stores the callback and
 * starts a coroutine through the injected runner. The coroutine waits for the delay the cheat
 * context gives, then passes the context's configured result to the callback. The sku argument is
 * not used.
 */
using System;
using System.Collections;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Purchasing
{

    public class CheatPurchaseFlowSkuValidationService : SkuValidationService
    {

        /// <summary>
        /// Holds only the latest callback. A second ValidateSku before the wait ends replaces it,
        /// so both coroutines report to the newer caller.
        /// </summary>
        private Action<SkuValidationServiceResults> OnCompletion;

        [Inject]
        public CheatPurchaseFlowContext CheatPurchaseFlowContext { private get; set; }

        [Inject]
        public IRoutineRunner RoutineRunner { private get; set; }


        public void ValidateSku(string sku, Action<SkuValidationServiceResults> onCompletion)
        {
            OnCompletion = onCompletion;
            RoutineRunner.StartCoroutine(FakeServiceCall());
        }

        private IEnumerator FakeServiceCall()
        {
            float serviceDelayInSeconds = CheatPurchaseFlowContext.GetServiceDelayInSeconds();
            yield return new WaitForSeconds(serviceDelayInSeconds);

            SkuValidationServiceResults successResult = CheatPurchaseFlowContext.GetSkuValidationServiceResults();
            OnCompletion(successResult);
        }
    }
}
