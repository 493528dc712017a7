/*
 * Copies every entry of one hashtable into a second one, replacing values whose keys already
 * exist. It returns the second table, which is changed in place rather than copied.
 */
using System;
using System.Collections;

namespace BravoNor.CopernicusEvents
{
    public static class HashtableMerger
    {
        public static Hashtable Merge(Hashtable valuesToAdd, Hashtable baseValuesToAddTo)
        {
            IDictionaryEnumerator enumerator = valuesToAdd.GetEnumerator();

            while (enumerator.MoveNext())
            {
                DictionaryEntry item = (DictionaryEntry) enumerator.Current;

                // Hashtable.Add throws on an existing key, so keys already present are overwritten
                // through the indexer instead.
                if (baseValuesToAddTo.Contains(item.Key))
                {
                    baseValuesToAddTo[item.Key] = item.Value;
                }
                else
                {
                    baseValuesToAddTo.Add(item.Key, item.Value);
                }
                
            }
            
            return baseValuesToAddTo;
        }
    }
}
