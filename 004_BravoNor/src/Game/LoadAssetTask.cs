/*
 * Defines asynchronous asset loads that retry once from a backup path and signal completion by
 * passing themselves. The untyped base holds the settable collaborators, a completion flag and the
 * signal; Complete sets the flag and then dispatches. The typed task loads through the resource
 * loader and hands the object to a subclass, which must call Complete itself, as the instantiating
 * task does after creating its view. The caching task caches through the resource cache, lets the
 * subclass act on the cached path, and then completes. Both throw when the primary and backup
 * loads fail, and Cancel drops any pending request.
 */
using System;
using BravoNor.Common;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
    public abstract class LoadAssetTask
    {
        /// <summary>
        /// Listeners receive the task itself, so one handler can serve many tasks.
        /// </summary>
        public readonly Signal<LoadAssetTask> CompleteSignal = new Signal<LoadAssetTask>();
        /// <summary>
        /// Set only by Complete and never reset.
        /// </summary>
        private bool IsComplete = false;

        #region Incoming Dependencies
        public abstract void Start();

        public abstract void Cancel();

        /// <summary>
        /// Set by the caller before Start, since the load and handler methods read these.
        /// </summary>
        public GameObject ParentGameObject { protected get; set; }

        public ResourceLoader ResourceLoader { protected get; set; }

        public GameObjectInstantiator GameObjectInstantiator { protected get; set; }

        public ResourceCache ResourceCache { protected get; set; }
        #endregion

        /// <summary>
        /// The flag is set before the dispatch, so a listener calling IsLoadComplete sees true.
        /// </summary>
        protected void Complete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        public bool IsLoadComplete()
        {
            return IsComplete;
        }
    }


    public abstract class LoadAssetTask<T> : LoadAssetTask
        where T : UnityEngine.Object
    {
        private readonly string Path;
        private readonly string BackupPath;

        /// <summary>
        /// Pending request, kept so Cancel can stop it; cleared once a non-null object arrives.
        /// </summary>
        private ResourceLoadRequest ResourceLoadRequest;

        /// <summary>
        /// Limits the backup to one attempt; a second null result throws.
        /// </summary>
        private bool LoadingBackup;

        /// <summary>
        /// Set when the backup load starts; because a failed backup throws, any object handled
        /// afterwards came from BackupPath.
        /// </summary>
        private bool UsedBackup;

        /// <summary>
        /// Subclass hook that must call Complete, since nothing else in this class does.
        /// </summary>
        protected abstract void HandleResourceLoaded (T resourceObject);


        protected LoadAssetTask(string path, string backupPath = null)
        {
            Path = path;
            BackupPath = backupPath;
        }


        public override void Start()
        {
            // OnResourceLoaded is the callback for both the primary load and the backup load.
            ResourceLoadRequest = ResourceLoader.LoadResourceAsync<T> (Path, OnResourceLoaded);
        }


        public override void Cancel()
        {
            if (ResourceLoadRequest != null)
            {
                ResourceLoadRequest.Cancel();
            }

            // Cleared even when already null, so a second Cancel does nothing.
            ResourceLoadRequest = null;
        }


        private void OnResourceLoaded (T resourceObject)
        {
            if (resourceObject == null)
            {
                // A null result with an unused, non-empty backup starts the backup load: path A
                // fails, backup B is tried, and a null from B throws.
                if ((!string.IsNullOrEmpty (BackupPath)) && (!LoadingBackup))
                {
                    UsedBackup = true;
                    LoadingBackup = true;
                    ResourceLoadRequest = ResourceLoader.LoadResourceAsync<T> (BackupPath, OnResourceLoaded);
                }
                else
                {
                    // Reached when the backup is absent, empty or has already failed.
                    throw new Exception (GetType ().Name + " couldn't load asset at path " + Path +
                                         (BackupPath != null ? ", nor could it load backup at " + BackupPath : "."));
                }
            }
            else
            {
                // Cleared before the hook, so a later Cancel has no finished request to cancel.
                ResourceLoadRequest = null;
                HandleResourceLoaded (resourceObject);
            }
        }


        protected string GetLoadedPrefabPath()
        {
            // Returns the path the loaded object actually came from.
            return (UsedBackup) ? BackupPath : Path;
        }
    }

    /// <summary>
    /// Loads a prefab, instantiates it under ParentGameObject, keeps its T view as Asset, and then
    /// completes.
    /// </summary>
    public class LoadAndInstantiateAssetTask<T> : LoadAssetTask<GameObject> where T : strange.extensions.mediation.impl.View
    {
        protected T Asset;

        public LoadAndInstantiateAssetTask(string path, string backupPath = null) : base(path, backupPath)
        {
        }

        protected override void HandleResourceLoaded (GameObject resourceObject)
        {
            Asset = GameObjectInstantiator.InstantiatePrefab<T, T> (resourceObject.gameObject, ParentGameObject);
            Complete ();
        }
    }

    /// <summary>
    /// Loads by caching into ResourceCache instead of returning the object, and completes itself
    /// after the subclass hook.
    /// </summary>
    public abstract class LoadAndCacheAssetTask<T> : LoadAssetTask
        where T : UnityEngine.Object
    {
        private readonly string Path;
        private readonly string BackupPath;

        private ResourceLoadRequest ResourceLoadRequest;

        /// <summary>
        /// Limits the backup to one attempt; the hook receives whichever path succeeded.
        /// </summary>
        private bool LoadingBackup;

        protected abstract void HandleAssetCached(string path);


        protected LoadAndCacheAssetTask(string path, string backupPath = null)
        {
            Path = path;
            BackupPath = backupPath;
        }

        public override void Start()
        {
            ReturnOrCacheResourceAtPath(Path);
        }

        private void ReturnOrCacheResourceAtPath(string path)
        {
            // The cache reports success for the path to OnCached, and the request is kept for
            // Cancel.
            ResourceLoadRequest = ResourceCache.CacheResource<T>(path, OnCached);
        }

        private void OnCached(string path, bool successful)
        {
            if (!successful)
            {
                if ((!string.IsNullOrEmpty(BackupPath)) && (!LoadingBackup))
                {
                    LoadingBackup = true;
                    ReturnOrCacheResourceAtPath(BackupPath);
                }
                else
                {
                    // Includes the hash code so instances of the same task type can be told apart.
                    throw new Exception(this.GetType().Name + ", " + this.GetHashCode() + " couldn't load asset at path " + path +
                        ((BackupPath != null) ? ", nor could it load backup at " + BackupPath : "."));
                }
            }
            else
            {
                // The hook runs before Complete, so listeners find Asset already set by subclasses
                // such as the one below.
                HandleAssetCached(path);
                ResourceLoadRequest = null;
                Complete();
            }
        }

        public override void Cancel()
        {
            if (ResourceLoadRequest != null)
            {
                ResourceLoadRequest.Cancel();
            }

            ResourceLoadRequest = null;
        }
    }

    public class InstantiateAndCacheAssetTask<T> : LoadAndCacheAssetTask<GameObject>
        where T: strange.extensions.mediation.impl.View
    {
        protected T Asset;

        public InstantiateAndCacheAssetTask(string path, string backupPath = null) : base(path, backupPath)
        {
        }

        protected override void HandleAssetCached(string path)
        {
            // Takes an instance for the path that was cached, which is the backup path when the
            // primary failed.
            Asset = ResourceCache.GetInstance<T>(path, GameObjectInstantiator, ParentGameObject);
        }
    }
}
