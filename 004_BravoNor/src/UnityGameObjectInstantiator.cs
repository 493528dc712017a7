/*
 * Instantiates prefabs, optionally under a parent, and registers the resulting views with the
 * strange context. InstantiatePrefab builds on InstantiatePrefabWithoutContextAdd, then takes the
 * T component from the new object and adds it to the injected context. Both methods time their
 * work and log the elapsed seconds on the RESOURCE_LOADING debug channel.
 */
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor
{
    public class UnityGameObjectInstantiator : GameObjectInstantiator
    {
	[Inject(ContextKeys.CONTEXT)]
	public IContext Context { private get; set; }

	[Inject]
	public ChannelLogger Logger { private get; set; }


	#region UnityGameObjectInstantiator Implementation

	[Profiled]
	public GameObject InstantiatePrefabWithoutContextAdd(GameObject prefabObject, GameObject parent = null)
	{
	    float methodStartTime = Time.realtimeSinceStartup;

	    GameObject gameObj = GameObject.Instantiate(prefabObject);

	    if (null != parent)
	    {
		Reparent(gameObj, parent);
	    }

	    float elapsedTime = Time.realtimeSinceStartup - methodStartTime;
	    // A lambda is passed so the string is formatted only when the channel logs Debug. Seconds
	    // are shown to four decimals, for example 0.0123.
	    Logger.LogDebug("RESOURCE_LOADING", () => string.Format("It took {0} seconds to InstantiatePrefabWithoutContextAdd({1})", elapsedTime.ToString("0.0000"), prefabObject));

	    return gameObj;
	}

	[Profiled]
	public I InstantiatePrefab<I,T>(GameObject prefabObject, GameObject parent = null)
	    where I : class
	    where T : View, I
	{
	    GameObject gameObj = InstantiatePrefabWithoutContextAdd(prefabObject, parent);

	    // Game object that was instantiated is null, return a null view
	    if (null == gameObj)
	    {
		return null;
	    }

	    float addViewMethodStartTime = Time.realtimeSinceStartup;
	    // The component is taken from the new instance, not from the prefab, so the context
	    // registers the live view.
	    T view = gameObj.GetComponent<T>();
	    Context.AddView(view);

	    float addViewElapsedTime = Time.realtimeSinceStartup - addViewMethodStartTime;
	    Logger.LogDebug("RESOURCE_LOADING", () => string.Format("It took {0} seconds to Context.AddView({1})", addViewElapsedTime.ToString("0.0000"), prefabObject));

	    // Because T derives from I, this cast only yields null when view is null.
	    return view as I;
	}

	private void Reparent(GameObject gameObj, GameObject parent)
	{
	    if (null == parent) return;

	    // Passing false keeps the object's local transform values under the new parent rather than
	    // keeping its world position.
	    gameObj.transform.SetParent(parent.transform, false);
	}

	#endregion
    }
}
