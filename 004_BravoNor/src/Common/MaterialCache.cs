/*
 * Shares reference-counted material copies keyed by an int hash. The first request for a key
 * clones the given material, later requests return that same clone and raise its count, and
 * RemoveReference destroys the clone once its count falls to zero. Release destroys every cached
 * material.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{
	public class MaterialCache
	{
		private sealed class CacheEntry
		{
			public Material Material;
			public int RefCount;
		}

		private readonly IDictionary<int, CacheEntry> MaterialCacheMap = new Dictionary<int, CacheEntry>();

		public Material GetMaterial(int hashCode, Material defaultMaterial)
		{
			// On a hit the default material passed in is ignored, so every caller with the same
			// key gets one instance.
			if (MaterialCacheMap.ContainsKey(hashCode))
			{
				var cachedEntry = MaterialCacheMap[hashCode];
				cachedEntry.RefCount++;
				return cachedEntry.Material;
			}

			var newEntry = new CacheEntry
			{
				RefCount = 1,
				Material = new Material(defaultMaterial)
				{
					hideFlags = HideFlags.DontSave
				}
			};

			newEntry.Material.CopyPropertiesFromMaterial(defaultMaterial);
			MaterialCacheMap.Add(hashCode, newEntry);

			return newEntry.Material;
		}

		public void Release()
		{
			foreach (var entry in MaterialCacheMap.Values)
			{
				DeleteEntry(entry);
			}
		}

		public void RemoveReference(int hashCode)
		{
			if (!MaterialCacheMap.ContainsKey(hashCode))
			{
				return;
			}

			var cachedEntry = MaterialCacheMap[hashCode];
			// Pre-decrement: an entry at count 1 drops to 0 and is removed and destroyed; unknown
			// keys are ignored.
			if (--cachedEntry.RefCount > 0)
			{
				return;
			}

			MaterialCacheMap.Remove(hashCode);
			DeleteEntry(cachedEntry);
		}

		private void DeleteEntry(CacheEntry entry)
		{
			if (entry == null || entry.Material == null)
			{
				return;
			}

			Object.Destroy(entry.Material);
		}
	}
}
