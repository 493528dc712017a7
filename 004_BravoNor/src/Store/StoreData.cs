/*
 * Holds the display price string that platform store services return for each SKU ID.
 */
namespace BravoNor.Store {
    public class StoreData {
        // =====================================================================
        // Public Fields
        // =====================================================================
        public string PriceWithCurrencyAndFormat;
        // =====================================================================
    }
}
