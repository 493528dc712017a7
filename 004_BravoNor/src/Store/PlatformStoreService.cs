/*
 * Fetches store data for many platform SKUs in one call and returns a success flag with a
 * dictionary keyed by SKU string.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Store
{
    public interface PlatformStoreService
    {
        void StoreDataForSkus(IEnumerable<string> platformSkuIds, Action<bool, IDictionary<string, StoreData>> onCompletion);
    }
}
