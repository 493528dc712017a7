/*
 * Shared slot for the loaded catalog. Invalidate empties it, so the catalog service parses the
 * catalog again on the next request.
 */
namespace BravoNor.Catalog
{
    using ValidationAndParsing;
    using BravoNor.Core.Utilities;

    public class CatalogHolder : Invalidatable
    {
        private Catalog Catalog;

        public void SetCatalog(Catalog catalog)
        {
            Catalog = catalog;
        }

        public Catalog GetCatalog()
        {
            return Catalog;
        }
        public void Invalidate()
        {
            Catalog = null;
        }
    }
}
