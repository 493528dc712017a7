/*
 * Game object instantiator that clones a prefab and optionally parents it; the generic variant
 * throws NotSupportedException.
 */
using UnityEngine;

namespace BravoNor.UI
{
	public class SimpleUnityGameObjectInstantiator : GameObjectInstantiator
	{
		public GameObject InstantiatePrefabWithoutContextAdd(GameObject prefab, GameObject parent = null)
		{
			var spawnedObj = Object.Instantiate(prefab);
			if (parent != null)
			{
				// Passing false keeps the prefab's local position, rotation and scale under the
				// new parent.
				spawnedObj.transform.SetParent(parent.transform, false);
			}
			return spawnedObj;
		}

		public I InstantiatePrefab<I, T>(GameObject prefabObject, GameObject parent = null)
			where I : class
			where T : strange.extensions.mediation.impl.View, I
		{
			throw new System.NotSupportedException();
		}
	}
}
