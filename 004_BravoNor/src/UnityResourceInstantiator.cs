using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor
{
    public class UnityResourceInstantiator : GameObjectInstantiator, ResourceInstantiator, ResourceLoader
    {
	#region Injection

	[Inject]
	public ResourceLoader Loader { private get; set; }
	[Inject]
	public GameObjectInstantiator Instantiator { private get; set; }

	#endregion

	#region GameObjectInstantiator Implementation

	public GameObject InstantiatePrefabWithoutContextAdd(GameObject prefab, GameObject parent = null)
	{
	    // A null prefab returns null without reaching the injected instantiator.
	    if (null == prefab) return null;
	    return Instantiator.InstantiatePrefabWithoutContextAdd(prefab, parent);
	}

	[Profiled]
	public I InstantiatePrefab<I, T>(GameObject prefabObject, GameObject parent = null)
	    where I : class
	    where T: View, I
	{
	    return Instantiator.InstantiatePrefab<I, T>(prefabObject, parent);
	}

	#endregion

	#region ResourceLoader Implementation

	[Profiled]
	public T LoadResource<T>(string resourcePath) where T : UnityEngine.Object
	{
	    return Loader.LoadResource<T>(resourcePath);
	}

	public ResourceLoadRequest LoadResourceAsync<T>(string resourcePath, Action<T> onResourceLoaded) where T : UnityEngine.Object
	{
	    return Loader.LoadResourceAsync<T>(resourcePath, onResourceLoaded);
	}

	[Profiled]
	public I LoadResource<T,I>(string resourcePath) where T : UnityEngine.Object, I where I : class
	{
	    return Loader.LoadResource<T,I>(resourcePath);
	}

	public T LoadPrefab<T>(string prefabPath) where T: class
	{
	    return Loader.LoadPrefab<T>(prefabPath);
	}

	public void UnloadUnusedAssets()
	{
	    Loader.UnloadUnusedAssets();
	}

	public void UnloadAsset(string resourcePath)
	{
	}

	#endregion

	#region ResourceInstantiator Implementation

	public GameObject InstantiatePrefabWithoutContextAdd(string prefabPath, GameObject parent = null)
	{
	    // An empty or null path returns null before any load is tried.
	    if (string.IsNullOrEmpty(prefabPath)) return null;

	    GameObject prefab = LoadResource<GameObject>(prefabPath);
	    if (null == prefab) return null;

	    return Instantiator.InstantiatePrefabWithoutContextAdd(prefab, parent);
	}

	[Profiled]
	public T InstantiatePrefab<T>(string prefabPath, GameObject parent = null)
	    where T : View
	{
	    // T serves as both the returned interface type and the view component type.
	    return InstantiatePrefab<T,T>(prefabPath, parent);
	}

	public ResourceLoadRequest InstantiatePrefabAsync<T>(string prefabPath, Action<T> onPrefabInstantiated, GameObject parent = null)
	    where T : View
	{
	    return InstantiatePrefabAsync<T,T>(prefabPath, onPrefabInstantiated, parent);
	}

	[Profiled]
	public I InstantiatePrefab<I, T>(string prefabPath, GameObject parent = null)
	    where I : class
	    where T : View, I
	{
	    GameObject prefab = LoadResource<GameObject>(prefabPath);
	    if (null == prefab)
	    {
		return null;
	    }
	    return Instantiator.InstantiatePrefab<I,T>(prefab, parent);
	}

	public ResourceLoadRequest InstantiatePrefabAsync<I, T>(string prefabPath, Action<I> onPrefabInstantiated, GameObject parent = null)
	    where I : class
	    where T : View, I
	{
	    // Adapts the loader's GameObject callback to the caller's typed callback and does the
	    // instantiation inside it.
	    Action<GameObject> callback =
		delegate(GameObject gameObj)
		{
		    // The component is checked on the loaded prefab before anything is instantiated, so a
		    // prefab without T is never instantiated and the caller gets null.
		    if (null == gameObj || null == gameObj.GetComponent<T>())
		    {
			onPrefabInstantiated(null);
		    }
		    else
		    {
			// Instantiation and the context add happen when the loader calls back, not when this
			// method returns.
			I instantiatedObject = Instantiator.InstantiatePrefab<I, T>(gameObj, parent);
			onPrefabInstantiated(instantiatedObject);
		    }
		};

	    // The loader's request handle is returned unchanged, so cancelling it follows that
	    // loader's rules.
	    return Loader.LoadResourceAsync(prefabPath, callback);
	}

	#endregion
    }
}
