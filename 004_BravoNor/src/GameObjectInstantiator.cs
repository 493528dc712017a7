using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor
{
    /// <summary>
    /// Clones prefabs; InstantiatePrefab also adds the view to the context.
    /// </summary>
    public interface GameObjectInstantiator
    {
	GameObject InstantiatePrefabWithoutContextAdd(GameObject prefab, GameObject parent = null);

	I InstantiatePrefab<I, T>(GameObject prefabObject, GameObject parent = null)
	    where I : class
	    where T : View, I;
    }
}
