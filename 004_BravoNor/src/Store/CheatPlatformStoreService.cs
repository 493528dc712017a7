/*
 * Looks up display prices for platform SKU IDs in the game's own catalog rather than a platform
 * store, and formats each cost in cents as a US dollar string. StoreDataForSkus waits for
 * CatalogService.GetCatalog, maps each recognized ID to a StoreData and reports through
 * onCompletion, which is called only from inside that callback.
 */
using System;
using System.Collections.Generic;
using ValidationAndParsing;

namespace BravoNor.Store {
    public class CheatPlatformStoreService : PlatformStoreService {
        // =====================================================================
        // Private Constants
        // =====================================================================
        private const string US_DOLLARS_AND_CENTS_FORMAT = "${0}.{1}";
        // =====================================================================
        
        // =====================================================================
        // Inject
        // =====================================================================
        [Inject]
        public CatalogService CatalogService { private get; set; }
        // =====================================================================

        // =====================================================================
        // Public Methods
        // =====================================================================
        public void StoreDataForSkus(IEnumerable<string> platformSkuIds, Action<bool, IDictionary<string, StoreData>> onCompletion) {
            CatalogService.GetCatalog((catalogSuccess, catalog) => {
                // A failed catalog load reports false with a null map, so callers must check the
                // flag before reading the map.
                if (!catalogSuccess) {
                    onCompletion(false, null);
                    return;
                }

                var priceMap = new Dictionary<string, StoreData>();
                foreach (string platformSkuId in platformSkuIds) {
                    // IDs the catalog does not recognize return null and are left out of the map;
                    // Add throws if the same ID appears twice in platformSkuIds.
                    Sku sku = catalog.GetSkuFromPlatformIdentifier(platformSkuId);
                    if (sku != null) {
                        priceMap.Add(platformSkuId, new StoreData {
                            PriceWithCurrencyAndFormat = FormatCost(sku.Cost)
                        });
                    }
                }

                onCompletion(true, priceMap);
            });
        }
        // =====================================================================

        // =====================================================================
        // Private Methods
        // =====================================================================
        private string FormatCost(int costInCents) {
            // Integer division splits the cents into whole dollars and a remainder: 1999 gives 19
            // and 99, shown as $19.99, and 505 gives 5 and 5, which the 00 format pads to $5.05.
            int dollars = costInCents / 100;
            int cents = costInCents % 100;

            return string.Format(US_DOLLARS_AND_CENTS_FORMAT, dollars, cents.ToString("00"));
        }
        // =====================================================================
    }
}
