using System.Collections.Generic;

namespace ValidationAndParsing
{
    /// <summary>
    /// The store catalog: products and their SKUs, found by SKU id or by a platform store id.
    /// </summary>
    public class Catalog
    {
        private readonly List<Product> Products;
        private readonly Dictionary<string, Sku> SkusById = new Dictionary<string, Sku>();
        private readonly Dictionary<string, Sku> SkusByPlatformIdentifier = new Dictionary<string, Sku>();

        public Catalog(List<Product> products)
        {
            Products = products;
            foreach (Product product in products)
            {
                foreach (Sku sku in product.Skus)
                {
                    SkusById[sku.Id] = sku;
                    foreach (string platformIdentifier in sku.PlatformIdentifiers.Values)
                    {
                        SkusByPlatformIdentifier[platformIdentifier] = sku;
                    }
                }
            }
        }

        public IList<Product> GetProducts()
        {
            return Products;
        }

        /// <summary>
        /// Null when the catalog has no SKU of that id.
        /// </summary>
        public Sku GetSku(string skuId)
        {
            Sku sku;
            return skuId != null && SkusById.TryGetValue(skuId, out sku) ? sku : null;
        }

        /// <summary>
        /// Null when no SKU carries that platform store id.
        /// </summary>
        public Sku GetSkuFromPlatformIdentifier(string platformIdentifier)
        {
            Sku sku;
            return platformIdentifier != null && SkusByPlatformIdentifier.TryGetValue(platformIdentifier, out sku) ? sku : null;
        }
    }
}
