using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor
{
    /// <summary>
    /// A resource loader that also instantiates prefabs, from a loaded prefab or from its path.
    /// </summary>
    public interface ResourceInstantiator : GameObjectInstantiator, ResourceLoader
    {
	GameObject InstantiatePrefabWithoutContextAdd(string prefabPath, GameObject parent = null);

	T InstantiatePrefab<T>(string prefabPath, GameObject parent = null) where T : View;

	ResourceLoadRequest InstantiatePrefabAsync<T>(string prefabPath, Action<T> onPrefabInstantiated, GameObject parent = null) where T : View;

	I InstantiatePrefab<I, T>(string prefabPath, GameObject parent = null)
	    where I : class
	    where T : View, I;

	ResourceLoadRequest InstantiatePrefabAsync<I, T>(string prefabPath, Action<I> onPrefabInstantiated, GameObject parent = null)
	    where I : class
	    where T : View, I;
    }
}
