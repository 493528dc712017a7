/*
 * Collects attribute dictionaries from its providers and merges them into one new dictionary on
 * each GetAttributes call. Providers are queried in the order they were added. With no providers
 * added, the result is an empty dictionary.
 */
using System.Collections.Generic;

namespace BravoNor.Draper
{
    public class DraperAttributesAggregator : DraperAttributesAggregatorInterface
    {
        private readonly List<DraperAttributesProviderInterface> Providers;

        public DraperAttributesAggregator()
        {
            Providers = new List<DraperAttributesProviderInterface>();
        }

        public void AddProvider(DraperAttributesProviderInterface draperAttributesProvider)
        {
            Providers.Add(draperAttributesProvider);
        }

        public Dictionary<string, string> GetAttributes()
        {
            var attributes = new Dictionary<string, string>[Providers.Count];
            for (var i = 0; i < Providers.Count; i++)
            {
                attributes[i] = Providers[i].GetAttributes();
            }
            return MergeDictionaries(attributes);
        }

        private Dictionary<string, string> MergeDictionaries(params Dictionary<string, string>[] sourceDictionaries)
        {
            var mergedDictionary = new Dictionary<string, string>();
            foreach (var sourceDictionary in sourceDictionaries)
            {
                foreach (var pair in sourceDictionary)
                {
                    // Keys must be unique across all providers. Dictionary.Add throws
                    // ArgumentException on a repeated key, so one duplicate fails the whole merge.
                    mergedDictionary.Add(pair.Key, pair.Value);
                }
            }
            return mergedDictionary;
        }
    }
}
