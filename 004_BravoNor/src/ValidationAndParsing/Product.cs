using System.Collections.Generic;

namespace ValidationAndParsing
{
    /// <summary>
    /// A catalog product and its SKUs; purchase counts are kept per product id.
    /// </summary>
    public class Product
    {
        public string Id { get; set; }
        public List<Sku> Skus { get; set; }

        public Product()
        {
            Skus = new List<Sku>();
        }
    }
}
