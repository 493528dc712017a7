/*
 * Checks a SKU asynchronously and reports valid, invalid, or an error that is kept distinct from
 * invalid.
 */
using System;

namespace BravoNor.Purchasing
{
    public interface SkuValidationService
    {
        void ValidateSku(string sku, Action<SkuValidationServiceResults> onCompletion);
    }

    public enum SkuValidationServiceResults
    {
        Valid,
        Invalid,
        Error
    }
}
