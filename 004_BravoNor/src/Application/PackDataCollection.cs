/*
 * Holds pack definitions parsed from JSON. SetPackData replaces the catalog with one built from
 * new text, and Lookup forwards to it, so calling Lookup before any SetPackData reaches a null
 * catalog. The factory creates a collection and loads it in one step.
 */
using ValidationAndParsing;

namespace BravoNor.Application
{
    public class PackDataCollection
    {
        PackDefinitionCatalog Catalog;

        public virtual PackDefinition Lookup(string packId)
        {
            return Catalog.Lookup(packId);
        }

        public virtual void SetPackData(string jsonData)
        {
            Catalog = new PackDefinitionCatalog(jsonData);
        }
    }

    public class PackCollectionFactoryImpl : PackDataCollectionFactory
    {
        public PackDataCollection CreatePackDataCollection(string jsonData)
        {
            PackDataCollection packDataCollection = new PackDataCollection();
            packDataCollection.SetPackData(jsonData);
            return packDataCollection;
        }
    }
}
