/*
 * Validates any SKU by calling the callback at once, on the same call stack, with Valid; the sku
 * is ignored.
 */
using System;

namespace BravoNor.Purchasing
{

    public class LocalAlwaysSucceedsSkuValidationService : SkuValidationService
    {
    
        public void ValidateSku(string sku, Action<SkuValidationServiceResults> onCompletion)
        {
            onCompletion(SkuValidationServiceResults.Valid);
        }
    }
}
