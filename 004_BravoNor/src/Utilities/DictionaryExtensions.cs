/*
 * Dictionary helpers that set a value whether or not its key exists, and that fetch a value or add
 * a new one on a miss. A new value comes either from new V() or from a pool.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public static class DictionaryExtensions
    {
        public static void AddOrSet<K, V>(this Dictionary<K, V> dictionary, K key, V value)
        {
            if (dictionary.ContainsKey(key))
            {
                dictionary[key] = value;
            }
            else
            {
                dictionary.Add (key, value);
            }
        }

        // lazy constructor for non-pooled objects
        public static V GetOrCreateAndAddValue<K, V>(this Dictionary<K, V> dictionary, K key)
            where V : class, new()
        {
            V value;
            // TryGetValue leaves value null for a missing key. A key stored with a null value also
            // counts as missing, and the Add below then throws because the key is a duplicate.
            dictionary.TryGetValue (key, out value);
            if (value == null)
            {
                value = new V ();
                dictionary.Add (key, value);
            }
            return value;
        }

        // acquiring constructor for pooled instances
        public static V GetOrCreateAndAddValue<K, V>(this Dictionary<K, V> dictionary, K key, InstanceManager instances)
            where V : class, Poolable, new()
        {
            V value;
            dictionary.TryGetValue (key, out value);
            if (value == null)
            {
                // The value comes from the pool through Acquire rather than being constructed,
                // then is stored under the key.
                value = instances.Acquire<V>(true);
                dictionary.Add (key, value);
            }
            return value;
        }
    }
}
