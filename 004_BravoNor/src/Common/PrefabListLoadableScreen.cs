/*
 * Describes a screen as a list of prefab paths and builds it either asynchronously or in one
 * blocking call. The async path fills an ordered slot list, starts one load per path and counts
 * completions down in RemainingPrefabLoads, yielding each frame until the count reaches zero. The
 * blocking path loads each prefab directly and throws on a null result. Both paths instantiate in
 * list order under rootObject and call PrefabInstantiated for subclasses. Lifecycle hooks dispatch
 * the visible and ready signals, and OnDestroy unloads the listed paths.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using UnityEngine;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class PrefabListLoadableScreen : LoadableScreen
    {
        /// <summary>
        /// Returned by GetPrefabPathsToLoad unless that method is overridden; OnDestroy unloads
        /// exactly these paths.
        /// </summary>
        public readonly List<string> PrefabPaths = new List<string>();
        private readonly Signal ScreenReadySignal = new Signal();

        public Signal OnVisibleSignal;
        public string Name;
        public bool EnableTouchScript;
        /// <summary>
        /// When true, OnScreenLoaded does not signal readiness, and SendScreenReadyNotification
        /// must be called elsewhere.
        /// </summary>
        protected bool WaitsForView;

        /// <summary>
        /// Set to the path count before any load starts and decremented by each load callback;
        /// LoadScreenAsync yields until it reaches zero.
        /// </summary>
        private int RemainingPrefabLoads;

        /// <summary>
        /// One slot per requested path, kept in request order so that instantiation order follows
        /// the path list whatever order the loads finish in.
        /// </summary>
        private class PathToResourcePair
        {
            public string Path;
            public GameObject Resource;
        }

        public PrefabListLoadableScreen()
        {
            ScreenConfig = new ScreenConfig();
        }

        [Inject]
        public ResourceLoader Loader { protected get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        public ScreenConfig ScreenConfig { get; set; }

        public virtual List<string> GetPrefabPathsToLoad()
        {
            return PrefabPaths;
        }

        /// <summary>
        /// Has to be driven as a coroutine. It yields one frame at a time while loads are
        /// outstanding, instantiates, yields once more, then invokes the optional callback. With
        /// zero paths it instantiates nothing and finishes after that single yield.
        /// </summary>
        public System.Collections.IEnumerator LoadScreenAsync(ResourceInstantiator resourceInstantiator, GameObject rootObject, Action callback = null)
        {
            var prefabPaths = GetPrefabPathsToLoad();
            // Set before any load starts, so a callback that runs inside LoadAndStorePrefab is
            // still counted against the full total.
            RemainingPrefabLoads = prefabPaths.Count;

            var prefabResourceStorage = CreatePrefabResourceStorage(prefabPaths);

            for (var i = 0; i < prefabPaths.Count; ++i)
            {
                LoadAndStorePrefab(prefabPaths[i], prefabResourceStorage);
            }

            // Polls once per frame until every load callback has run.
            while (RemainingPrefabLoads > 0)
            {
                yield return null;
            }

            InstantiateLoadedPrefabs(resourceInstantiator, rootObject, prefabResourceStorage);
            yield return null;

            callback?.Invoke();
        }

        /// <summary>
        /// The callback fills the matching slots and decrements the counter whether or not go is
        /// null.
        /// </summary>
        private void LoadAndStorePrefab(string prefabPath, IList<PathToResourcePair> storage)
        {
            Loader.LoadResourceAsync<GameObject>(prefabPath, (go) =>
            {
                Logger.LogVerbose("RESOURCE_LOADING", () => $"{nameof(PrefabListLoadableScreen)} Loaded prefab {prefabPath} for {GetName()}");

                StoreResourceInOrderedDictionary(prefabPath, go, storage);

                RemainingPrefabLoads--;
            });

        }

        /// <summary>
        /// Synchronous alternative that loads through the instantiator instead of the injected
        /// loader and throws as soon as any prefab fails to load.
        /// </summary>
        public void LoadScreenBlocking(ResourceInstantiator resourceInstantiator, GameObject rootObject)
        {
            var prefabPaths = GetPrefabPathsToLoad();

            LoadAndInstantiatePrefabs(resourceInstantiator, rootObject, prefabPaths);
        }

        /// <summary>
        /// Null slots are skipped. A failed instantiation or a missing rootObject throws, and
        /// prefabs instantiated before the throw stay in place. The rootObject check runs only
        /// after the first prefab has been instantiated.
        /// </summary>
        private void InstantiateLoadedPrefabs(ResourceInstantiator resourceInstantiator, GameObject rootObject, IEnumerable<PathToResourcePair> prefabPathsToLoadedObjects)
        {
            foreach (var pathToGameObjectPair in prefabPathsToLoadedObjects)
            {
                if (pathToGameObjectPair == null)
                {
                    continue;
                }

                var path = pathToGameObjectPair.Path;
                var resource = pathToGameObjectPair.Resource;
                var instantiatedObject = resourceInstantiator.InstantiatePrefabWithoutContextAdd(resource, rootObject);

                if (null == instantiatedObject)
                {
                    throw new Exception($"{nameof(PrefabListLoadableScreen)}.{nameof(InstantiateLoadedPrefabs)} Unable to instantiate prefab for {path}");
                }

                if (null == rootObject)
                {
                    throw new Exception($"{nameof(PrefabListLoadableScreen)}.{nameof(InstantiateLoadedPrefabs)} called on screen with name {Name} without rootObject for reparenting");
                }
                // false keeps the prefab's local position, rotation and scale relative to the new
                // parent instead of preserving its world placement.
                instantiatedObject.transform.SetParent(rootObject.transform, false);

                PrefabInstantiated(path, instantiatedObject);
            }
        }

        private void LoadAndInstantiatePrefabs(ResourceInstantiator resourceInstantiator, GameObject rootObject, IEnumerable<string> prefabPaths)
        {
            var pathToLoadedObjectList = new List<PathToResourcePair>();

            foreach (var prefabPath in prefabPaths)
            {
                var resource = resourceInstantiator.LoadResource<GameObject>(prefabPath);
                if (null == resource)
                {
                    throw new Exception(string.Format("{0}.{1} Unable to instantiate prefab for {2}", nameof(PrefabListLoadableScreen), nameof(LoadAndInstantiatePrefabs), prefabPath));
                }

                pathToLoadedObjectList.Add(new PathToResourcePair() { Path = prefabPath, Resource = resource });
            }

            InstantiateLoadedPrefabs(resourceInstantiator, rootObject, pathToLoadedObjectList);
        }

        /// <summary>
        /// Creates one empty slot per path, so a path listed twice gets two slots.
        /// </summary>
        private List<PathToResourcePair> CreatePrefabResourceStorage(IEnumerable<string> prefabPaths)
        {
            var storage = new List<PathToResourcePair>();
            foreach (var prefabPath in prefabPaths)
            {
                storage.Add(new PathToResourcePair() { Path = prefabPath, Resource = null });
            }

            return storage;
        }

        /// <summary>
        /// Fills every slot whose path matches. With paths [A, B, A], the first callback for A
        /// fills both A slots and the second overwrites them with its own result; the counter still
        /// drops by one per callback.
        /// </summary>
        private void StoreResourceInOrderedDictionary(string prefabPath, GameObject go, IList<PathToResourcePair> storage)
        {
            for (var i = 0; i < storage.Count; ++i)
            {
                if (storage[i].Path == prefabPath)
                {
                    storage[i].Resource = go;
                }
            }
        }

        protected virtual void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
        {
        }

        public virtual void OnScreenInteractive()
        {
            OnVisibleSignal?.Dispatch();
        }

        /// <summary>
        /// Screens that wait for their view report readiness later; all others report ready as soon
        /// as loading finishes.
        /// </summary>
        public virtual void OnScreenLoaded()
        {
            if (!WaitsForView)
            {
                SendScreenReadyNotification();
            }
        }

        public virtual void OnScreenTransitionComplete()
        {
        }

        public virtual bool IsShouldBeInteractive()
        {
            return true;
        }

        public string GetName()
        {
            return Name;
        }

        protected void SendScreenReadyNotification()
        {
            ScreenReadySignal.Dispatch();
        }

        public Signal GetScreenReadySignal()
        {
            return ScreenReadySignal;
        }

        /// <summary>
        /// Unloads once per entry in PrefabPaths, so a duplicated path is unloaded twice.
        /// </summary>
        public virtual void OnDestroy()
        {
            for (int i = 0; i < PrefabPaths.Count; ++i)
            {
                Loader.UnloadAsset(PrefabPaths[i]);
            }
        }

        public bool WantsTouchScript()
        {
            return EnableTouchScript;
        }
    }
}
