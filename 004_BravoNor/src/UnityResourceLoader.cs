/*
 * Loads assets from Unity's Resources folders, either directly or through a coroutine run by the
 * injected scheduler, and logs timings on the RESOURCE_LOADING debug channel. The asynchronous
 * path returns a cancellable request at once. Its coroutine waits for Resources.LoadAsync, adds
 * any configured debug delay, then calls the callback with the asset as T unless the request was
 * cancelled. The typed and prefab lookups build on the direct LoadResource.
 */
using System;
using System.Collections;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor
{
    public class UnityResourceLoader : ResourceLoader
    {
	#region Injected Dependencies

	[Inject]
	public AsyncScheduler Scheduler {private get; set;}
	[Inject]
	public DebugConfig DebugConfig { private get; set; }
	[Inject]
	public ChannelLogger Logger { private get; set; }

	#endregion

	#region Resource Loader Implementation

	private ResourceLoadRequest CreateResourceLoadRequest()
	{
	    return new UnityResourceLoadRequest();
	}

	public T LoadResource<T>(string resourcePath) where T : UnityEngine.Object
	{
	    float methodStartTime = Time.realtimeSinceStartup;

	    T resource = Resources.Load<T>(resourcePath);
	    float elapsedTime = Time.realtimeSinceStartup - methodStartTime;
	    Logger.LogDebug("RESOURCE_LOADING", () => string.Format("It took {0} seconds to synchronously load {1} from Resources.", elapsedTime.ToString("0.0000"), resourcePath));

	    return resource;
	}

	public ResourceLoadRequest LoadResourceAsync<T>(string resourcePath, Action<T> onResourceLoaded) where T : UnityEngine.Object
	{
	    var resourceLoadRequest = CreateResourceLoadRequest();
	    // The request is created before scheduling, so the caller holds a handle it can cancel
	    // straight away.
	    Scheduler.ScheduleCoroutine(LoadResourceAsyncCoroutine<T>(resourcePath, onResourceLoaded, resourceLoadRequest));
	    return resourceLoadRequest;
	}

	private IEnumerator LoadResourceAsyncCoroutine<T>(string resourcePath, Action<T> onResourceLoaded, ResourceLoadRequest resourceLoadRequest) where T : UnityEngine.Object
	{
	    float startTime = Time.realtimeSinceStartup;

	    ResourceRequest request = Resources.LoadAsync<T>(resourcePath);

	    yield return request;

	    // Example: an AsyncLoadingDelayAmount of 2 adds a two-second wait after the load ends. A
	    // value of 0 or less adds none.
	    if (DebugConfig.AsyncLoadingDelayAmount > 0)
	    {
		yield return new WaitForSeconds(DebugConfig.AsyncLoadingDelayAmount);
	    }
	    
	    // The logged time includes any debug delay.
	    float elapsedTime = Time.realtimeSinceStartup - startTime;
	    Logger.LogDebug("RESOURCE_LOADING", () => string.Format("It took {0} seconds to asynchronously load {1} from Resources.", elapsedTime.ToString("0.0000"), resourcePath));

	    // Cancel does not stop Resources.LoadAsync. It only suppresses the callback and is checked
	    // once, after the load and any delay.
	    if (false == resourceLoadRequest.IsCanceled())
	    {
		// The "as T" cast gives null when nothing was found at the path, and the callback then
		// receives null.
		T loadedResource = request.asset as T;
		onResourceLoaded(loadedResource);
	    }
	}

	public I LoadResource<T,I>(string resourcePath)
	    where T : UnityEngine.Object, I
	    where I : class
	{
	    T obj = LoadResource<T>(resourcePath);
	    // T derives from I, so this cast gives null only when the load found nothing.
	    return obj as I;
	}

	public T LoadPrefab<T>(string prefabPath) where T: class
	{
	    GameObject obj = LoadResource<GameObject>(prefabPath);
	    if (null == obj)
	    {
		return null;
	    }
	    // GetComponent runs on the loaded prefab asset itself, so the result is the prefab's
	    // component, not one on a scene instance.
	    return obj.GetComponent<T>();
	}

	public void UnloadUnusedAssets()
	{
	    float methodStartTime = Time.realtimeSinceStartup;
	    // Resources.UnloadUnusedAssets returns an AsyncOperation that is not awaited here, so the
	    // logged time covers only starting the unload.
	    Resources.UnloadUnusedAssets();
	    float elapsedTime = Time.realtimeSinceStartup - methodStartTime;
	    Logger.LogDebug("RESOURCE_LOADING", () => string.Format("It took {0} seconds to unload unused assets.", elapsedTime.ToString("0.0000")));
	}

	public void UnloadAsset(string resourcePath)
	{
	}

	#endregion
    }
}
