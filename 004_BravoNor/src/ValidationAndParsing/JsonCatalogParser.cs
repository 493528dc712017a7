using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ValidationAndParsing
{
    /// <summary>
    /// Reads the catalog JSON: {"products": [{"id", "skus": [{"id", "currency", "cost",
    /// "maxAllowedPurchaseQuantity", "platformIdentifiers": {platform: id}, "fulfillmentItems":
    /// [{"type", "quantity", "packId"}]}]}]}. A platform of the default-prefix list that a SKU does
    /// not name gets the prefix followed by the SKU id. Bad JSON gives null.
    /// </summary>
    public class JsonCatalogParser
    {
        public Catalog Parse(string json, IDictionary<string, string> platformDefaultPrefixes)
        {
            JObject root;
            try
            {
                root = JObject.Parse(json);
            }
            catch (JsonException)
            {
                return null;
            }

            // A missing "products", or one that is not an array, gives null.
            JArray productsJson = root["products"] as JArray;
            if (productsJson == null)
            {
                return null;
            }

            List<Product> products = new List<Product>();
            foreach (JToken productJson in productsJson)
            {
                Product product = new Product { Id = (string)productJson["id"] };
                JArray skusJson = productJson["skus"] as JArray;
                // One product without an id or a skus array fails the whole catalog. No partial
                // catalog is returned.
                if (product.Id == null || skusJson == null)
                {
                    return null;
                }
                foreach (JToken skuJson in skusJson)
                {
                    Sku sku = ParseSku(skuJson, product.Id, platformDefaultPrefixes);
                    // One bad SKU also discards the whole catalog.
                    if (sku == null)
                    {
                        return null;
                    }
                    product.Skus.Add(sku);
                }
                products.Add(product);
            }
            return new Catalog(products);
        }

        private static Sku ParseSku(JToken skuJson, string productId, IDictionary<string, string> platformDefaultPrefixes)
        {
            // A missing cost becomes 0 and a missing maxAllowedPurchaseQuantity becomes -1. Only
            // id and currency are required.
            Sku sku = new Sku
            {
                Id = (string)skuJson["id"],
                ProductId = productId,
                Currency = (string)skuJson["currency"],
                Cost = (int?)skuJson["cost"] ?? 0,
                MaxAllowedPurchaseQuantity = (int?)skuJson["maxAllowedPurchaseQuantity"] ?? -1
            };
            if (sku.Id == null || sku.Currency == null)
            {
                return null;
            }

            JObject platformIdentifiers = skuJson["platformIdentifiers"] as JObject;
            if (platformIdentifiers != null)
            {
                foreach (JProperty platformIdentifier in platformIdentifiers.Properties())
                {
                    // A platform named with a null value still counts as present, so no default is
                    // added for it below.
                    sku.PlatformIdentifiers[platformIdentifier.Name] = (string)platformIdentifier.Value;
                }
            }
            // Example: prefixes {"ios": "store.sku."} and SKU id "gems100" with no "ios" entry
            // give "store.sku.gems100". Listed platforms keep their own ids.
            if (platformDefaultPrefixes != null)
            {
                foreach (KeyValuePair<string, string> prefix in platformDefaultPrefixes)
                {
                    if (!sku.PlatformIdentifiers.ContainsKey(prefix.Key))
                    {
                        sku.PlatformIdentifiers[prefix.Key] = prefix.Value + sku.Id;
                    }
                }
            }

            JArray itemsJson = skuJson["fulfillmentItems"] as JArray;
            if (itemsJson != null)
            {
                foreach (JToken itemJson in itemsJson)
                {
                    sku.FulfillmentItems.Add(new FulfillmentItem
                    {
                        FulfillmentType = (string)itemJson["type"],
                        Quantity = (int?)itemJson["quantity"] ?? 1,
                        PackId = (string)itemJson["packId"]
                    });
                }
            }
            return sku;
        }
    }
}
