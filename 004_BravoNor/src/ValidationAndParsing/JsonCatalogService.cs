/*
 * Catalog service that loads the store catalog once, caches it in the shared CatalogHolder and
 * returns it through callbacks. GetCatalog runs LoadCatalog, which returns at once when a catalog
 * is already cached. Otherwise it loads the catalog JSON through StringLoader and parses it with
 * the platform prefix table. Only a parsed catalog is stored, and Invalidate empties the holder so
 * the next request reloads.
 */
namespace ValidationAndParsing
{
    using System;
    using System.Collections.Generic;
    using BravoNor.Core.Utilities;
    using BravoNor.Engine;
    using BravoNor.Game;
    using BravoNor.Catalog;

    public class JsonCatalogService : CatalogService, Invalidatable
    {
        [Inject] public StringLoader StringLoader { private get; set; }
        [Inject(JsonCatalogServiceNamedInjection.PlatformDefaultPrefixes)] public IDictionary<string, string> PlatformDefaultPrefixes { private get; set; }
        [Inject] public ChannelLogger Logger { private get; set; }
        [Inject] public JsonCatalogParser JsonCatalogParser { private get; set; }
        [Inject] public CatalogHolder CatalogHolder { private get; set; }

        private void LoadCatalog(Action<bool> onLoaded)
        {
            if (CatalogHolder.GetCatalog() != null)
            {
                onLoaded(true);
                return;
            }

            string jsonStringFromFile = StringLoader.Load("DataAssets/Store/Catalog");
            // Missing or empty data logs a warning and reports failure without touching the
            // holder.
            if (string.IsNullOrEmpty(jsonStringFromFile))
            {
                Logger.LogWarning("CATALOG", "Could not get catalog from datasource");
                onLoaded(false);
                return;
            }

			Catalog loadedCatalog = JsonCatalogParser.Parse(jsonStringFromFile, this.PlatformDefaultPrefixes);

			if (loadedCatalog == null) 
			{
                Logger.LogError("CATALOG", "Could not parse catalog");
				onLoaded (false);
				return;
			}

            // Stored before the callback runs, because GetCatalog's handler reads the catalog back
            // from the holder.
            CatalogHolder.SetCatalog(loadedCatalog);
			onLoaded (true);
        }

        public void GetCatalog(Action<bool, Catalog> onCompletion)
        {
            LoadCatalog((success) =>
            {
                if (success)
                {
                    onCompletion(true, CatalogHolder.GetCatalog());
                }
                else
                {
                    // On failure the catalog passed to the callback is null.
                    onCompletion(false, null);
                }
            });
        }

        public void Invalidate()
        {
            CatalogHolder.Invalidate();
        }
    }
}
