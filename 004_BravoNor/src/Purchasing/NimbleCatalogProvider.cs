/*
 * Set up with a refresh interval, it returns catalog items through a callback along with a success
 * flag.
 */
using System;

namespace BravoNor.Purchasing
{
    public interface NimbleCatalogProvider
    {
        void Initialize(float timeBetweenRefreshes);
        void GetNimbleCatalog(Action<bool, NimbleBridge_MTXCatalogItem[]> onCompletion);
        void RefreshCatalog();
        void DebugLogCatalog();
    }
}
