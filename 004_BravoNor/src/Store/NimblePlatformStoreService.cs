/*
 * Builds display prices for platform SKU IDs from Nimble catalog items, and logs a warning and
 * reports failure when the catalog fetch fails.
 */
using System;
using System.Collections.Generic;
using BravoNor.Purchasing;
using BravoNor.Engine;

namespace BravoNor.Store {
    public class NimblePlatformStoreService : PlatformStoreService {
        [Inject]
        public NimbleCatalogProvider NimbleCatalogProvider { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public void StoreDataForSkus(IEnumerable<string> platformSkuIds, Action<bool, IDictionary<string, StoreData>> onCompletion) {
            NimbleCatalogProvider.GetNimbleCatalog((success, items) => {
                if (!success) {
                    Logger.LogWarning("MTX", "[NimblePlatformStoreService] StoreDataForSkus FAILED");
                    // Failure passes a null map, which matches the cheat service's contract.
                    onCompletion(false, null);
                    return;
                }

                var priceMap = new Dictionary<string, StoreData>();
                foreach (string platformSkuId in platformSkuIds) {
                    // Every requested ID is compared with every item, so the cost grows with both
                    // counts; IDs with no matching item are left out, and when several items share
                    // a SKU the last one wins because the indexer overwrites.
                    foreach (NimbleBridge_MTXCatalogItem item in items) {
                        if (item.GetSku() == platformSkuId) {
                            priceMap[platformSkuId] = new StoreData {
                                PriceWithCurrencyAndFormat = item.GetPriceWithCurrencyAndFormat()
                            };
                        }
                    }
                }

                onCompletion(true, priceMap);
            });
        }
    }
}
