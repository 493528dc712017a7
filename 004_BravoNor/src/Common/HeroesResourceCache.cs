/*
 * Caches loaded resources by path and shares one asynchronous load among every caller that asks
 * for the same path while that load is pending. CacheResource creates a per-path state, adds the
 * caller's callback to that state's signal and starts a load only when none is pending. When the
 * load completes, the state records the object or marks the path failed, then notifies all waiting
 * callbacks in one dispatch. GetCachedResource hands out loaded objects and raises a tracker
 * count. UncacheResource lowers that count and drops the entry at zero or below.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using strange.extensions.mediation.impl;
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class HeroesResourceCache : ResourceCache
    {
        /// <summary>
        /// One state per requested path. An entry exists from the first CacheResource call, so its
        /// presence alone only means loading was requested, not that it finished.
        /// </summary>
        readonly Dictionary<string, CachedResourceState> ResourceCache = new Dictionary<string, CachedResourceState>();

        [Inject]
        public ResourceLoader ResourceLoader { private get; set; }

        [Inject]
        public ResourceTracker ResourceTracker { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// True only after a load for the path has completed with a non-null object; pending and
        /// failed entries both return false.
        /// </summary>
        bool HasCachedResource(string path)
        {
            return ResourceCache.ContainsKey(path) && ResourceCache[path].CachedResource != null;
        }

        public ResourceLoadRequest CacheResource(string path, Action<string, bool> onCached)
        {
            return CacheResource<UnityEngine.Object>(path, onCached);
        }

        /// <summary>
        /// Three outcomes. An already loaded path calls onCached(path, true) at once and returns
        /// null. A path whose earlier load failed calls onCached(path, false) and returns null.
        /// Otherwise the callback waits on the shared signal and a cancellable request is returned.
        /// For example, two calls for one path before the load finishes start a single load, and
        /// both callbacks fire from one dispatch.
        /// </summary>
        public ResourceLoadRequest CacheResource<T>(string path, Action<string, bool> onCached) where T : UnityEngine.Object
        {
            if (HasCachedResource(path))
            {
                onCached(path, true);
                return null;
            }

            CachedResourceState state = ResourceCache.ContainsKey(path) ? ResourceCache[path] : (ResourceCache[path] = new CachedResourceState());

            if (state.ResourceRequestInvalid)
            {
                onCached(path, false);
                return null;
            }

            // The listener is registered before the load is started, so a loader that calls back
            // before returning still reaches this caller.
            state.OnCachedSignal.AddListener(onCached);
            var cacheRequest = new CacheRequest(state, onCached);

            // Only the first caller for a path starts a load; later callers join the signal until
            // OnResourceLoaded clears the pending request.
            if (state.ResourceLoadRequest == null)
            {
                state.ResourceLoadRequest = ResourceLoader.LoadResourceAsync<T>(path, (res) => {
                    if (state != null)
                    {
                        state.OnResourceLoaded(path, res);
                    }
                });
            }

            return cacheRequest;
        }

        /// <summary>
        /// Returns null and logs when the path is unknown, still loading or failed; the message is
        /// only built when the logger invokes the delegate. Each successful call raises the path's
        /// reference count, which UncacheResource later lowers.
        /// </summary>
        public UnityEngine.Object GetCachedResource(string path)
        {
            if (!HasCachedResource(path))
            {
                var loading = ResourceCache.ContainsKey(path);
                // loaded can only be true here for a failed load, because a successful one would
                // already have passed HasCachedResource.
                var loaded = loading && (ResourceCache[path].CachedResource != null || ResourceCache[path].ResourceRequestInvalid);
                Logger.LogError("RESOURCE_LOADING", () => GetErrorMessage(path, loading, loaded));
                return null;
            }
            else
            {
                ResourceTracker.IncrementReferenceCount(path);
                return ResourceCache[path].CachedResource;
            }
        }

        string GetErrorMessage(string path, bool loading, bool loaded)
        {
            if (!loading)
            {
                return String.Format("Resource not yet cached: {0}", path);
            }
            else if (!loaded)
            {
                return String.Format("Cached resource still loading: {0}", path);
            }
            return String.Format("Cached resource load failed: {0}", path);
        }

        public T GetInstance<T>(string path, GameObjectInstantiator instantiator, GameObject parent = null) where T : View
        {
            var cachedResource = GetCachedResource(path);
            return instantiator.InstantiatePrefab<T,T>((GameObject)cachedResource, parent);
        }

        /// <summary>
        /// The entry is removed when the tracker's count reaches zero or below, so a later
        /// CacheResource for the path starts a fresh load.
        /// </summary>
        public void UncacheResource(string path)
        {
            var refCount = ResourceTracker.DecrementResourceCount(path);
            if (refCount <= 0)
            {
                ResourceCache.Remove(path);
            }
        }

        public void Clear()
        {
            ResourceCache.Clear();
        }

        class CachedResourceState
        {
            public bool ResourceRequestInvalid = false;
            public UnityEngine.Object CachedResource = null;
            public Signal<string, bool> OnCachedSignal = new Signal<string, bool>();
            public ResourceLoadRequest ResourceLoadRequest;

            /// <summary>
            /// A null resource marks the path failed, so later CacheResource calls report failure
            /// without loading again. The signal is dispatched and then set to null, which is why
            /// CacheRequest.Cancel uses a null-conditional call.
            /// </summary>
            public void OnResourceLoaded(string path, UnityEngine.Object resource)
            {
                CachedResource = resource;
                ResourceRequestInvalid = resource == null;
                ResourceLoadRequest = null;
                OnCachedSignal.Dispatch(path, !ResourceRequestInvalid);
                OnCachedSignal = null;
            }
        }

        /// <summary>
        /// Handle for a caller that is still waiting. Cancelling removes only this caller's
        /// listener and leaves the shared load running for the others.
        /// </summary>
        class CacheRequest : ResourceLoadRequest
        {
            readonly CachedResourceState CachedResourceState;
            readonly Action<string, bool> OnCachedCallback;
            bool Canceled;

            public CacheRequest(CachedResourceState state, Action<string, bool> onCached)
            {
                CachedResourceState = state;
                OnCachedCallback = onCached;
            }

            /// <summary>
            /// Only the first call unsubscribes. After the load has completed the signal is null,
            /// so nothing is removed.
            /// </summary>
            public void Cancel()
            {
                if (Canceled == false)
                {
                    Canceled = true;
                    CachedResourceState.OnCachedSignal?.RemoveListener(OnCachedCallback);
                }
            }

            public bool IsCanceled()
            {
                return Canceled;
            }
        }
    }
}
