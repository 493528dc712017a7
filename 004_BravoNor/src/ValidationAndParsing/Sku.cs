using System.Collections.Generic;

namespace ValidationAndParsing
{
    /// <summary>
    /// A purchasable variant of a product: its price (Cost in Currency "cash", "gems" or "silver"),
    /// the platform store ids per purchasing platform and what it grants.
    /// A negative MaxAllowedPurchaseQuantity means no limit.
    /// </summary>
    public class Sku
    {
        public string Id { get; set; }
        public string ProductId { get; set; }
        public int Cost { get; set; }
        public string Currency { get; set; }
        public int MaxAllowedPurchaseQuantity { get; set; }
        public Dictionary<string, string> PlatformIdentifiers { get; set; }
        public List<FulfillmentItem> FulfillmentItems { get; set; }

        public Sku()
        {
            MaxAllowedPurchaseQuantity = -1;
            PlatformIdentifiers = new Dictionary<string, string>();
            FulfillmentItems = new List<FulfillmentItem>();
        }

        /// <summary>
        /// The platform store id of this SKU, or null when the platform has none.
        /// </summary>
        public string GetSkuIdForPlatform(string platform)
        {
            string platformId;
            return PlatformIdentifiers.TryGetValue(platform, out platformId) ? platformId : null;
        }
    }
}
