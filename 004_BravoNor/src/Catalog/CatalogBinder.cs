/*
 * Strange binder for the catalog. It shares one CatalogHolder, JsonCatalogParser and
 * JsonCatalogService across contexts, binds the catalog-named string getter to the local file
 * reader, and supplies the per-platform default prefix table that the service passes to the
 * parser.
 */
using System.Collections.Generic;
using BravoNor.Application;
using ValidationAndParsing;
using BravoNor.Core.Utilities;
using BravoNor.Core.Data;

namespace BravoNor.Catalog
{
    public class CatalogBinder : MvcsContextBinder
    {

        /// <summary>
        /// Each call builds a new binder.
        /// </summary>
        public static CatalogBinder GetInstance()
        {
            return new CatalogBinder();
        }

        public override void BindInjections(strange.extensions.injector.api.IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<CatalogHolder>().ToSingleton().CrossContext();

            injectionBinder.Bind<AsyncStringGetter>().ToName(JsonCatalogServiceNamedInjection.Catalog).To<LocalCatalogFileStringGetter>();
            // Bound under the PlatformDefaultPrefixes name so that JsonCatalogService can inject
            // this platform-keyed table.
            injectionBinder.Bind<IDictionary<string, string>>().To(new Dictionary<string, string>
            {
                {"ios", "com.example.mtx."},
                {"gp", string.Empty},
                {"cheat", "cheat."}
            }).ToName(JsonCatalogServiceNamedInjection.PlatformDefaultPrefixes);
            injectionBinder.Bind<JsonCatalogParser>().To<JsonCatalogParser>().ToSingleton().CrossContext();
            injectionBinder.Bind<CatalogService>().To<JsonCatalogService>().ToSingleton().CrossContext();
        }
    }
}
