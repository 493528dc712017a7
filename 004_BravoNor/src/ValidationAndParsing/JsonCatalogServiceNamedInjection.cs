/*
 * Named-injection keys for the catalog and for the platform default prefixes.
 */
namespace ValidationAndParsing
{
    public enum JsonCatalogServiceNamedInjection
    {
        Catalog,
        PlatformDefaultPrefixes
    }
}
