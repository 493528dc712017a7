/*
 * Loads the catalog asynchronously and reports a success flag alongside it.
 */
using System;

namespace ValidationAndParsing
{
    public interface CatalogService
    {
        void GetCatalog(Action<bool, Catalog> onCompletion);
    }
}
