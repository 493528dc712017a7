/*
 * Keeps Unity asset bundles loaded by reference count, loading each bundle's manifest dependencies
 * before it and releasing them after it. GetBundle and LoadBundle add a reference, either counting
 * up an existing entry or loading the file from the version cache. ReleaseBundle drops one
 * reference, and at zero it unloads the bundle and releases its dependencies. The bookkeeping
 * lives in static collections, so every heap instance shares it. Manifest must be set before a
 * first load.
 */
namespace BravoNor.Common {
	using System.Collections.Generic;

	using System;
	using System.IO;
	using System.Threading;

	using BravoNor.Application;
	using BravoNor.ContentDelivery;
	using BravoNor.Engine;
	using BravoNor.Identity;
	using UnityEngine;

	#region LoadedAssetBundle
	/// LoadedAssetBundle
	public class LoadedAssetBundle {
		public AssetBundle AssetBundle;
		/// <summary>
		/// Starts at 1 for the load that created the entry; each later GetBundle or LoadBundle adds
		/// one and each ReleaseBundle removes one.
		/// </summary>
		public int RefCount;

		public LoadedAssetBundle(AssetBundle bundle) {
			RefCount = 1;
			AssetBundle = bundle;
		}
	}
	#endregion

	#region LoadFallbackBundle
	/// LoadFallbackBundle
	public class LoadFallbackBundle : HeroesCommand {
		[Inject]
		public AssetBundleHeap AssetBundleHeap { private get; set; }

		/// <summary>
		/// Takes one reference on the fallback_assets bundle, loading it if it isn't loaded yet.
		/// </summary>
		public override void Execute() {
			AssetBundleHeap.GetBundle("fallback_assets", AssetBundleHeap.LoadingPermission.Allowed);
		}
	}
	#endregion

	#region AssetBundleHeap
	/// AssetBundleHeap
	public class AssetBundleHeap {
		/// <summary>
		/// With NotAllowed, GetBundle throws InvalidOperationException instead of loading a missing
		/// bundle, so callers can detect an unloaded bundle and retry with Allowed.
		/// </summary>
		public enum LoadingPermission {
			Allowed,
			NotAllowed,
		}

		[Inject]
		public AssetBundleCacheInterface Caching { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject]
		public IdentityChangedSignal IdentityChangedSignal { private get; set; }
		
		public AssetBundleManifest Manifest { get; set; }
		
		/// <summary>
		/// These collections are static, so counts survive across heap instances;
		/// UnloadAllLoadedBundles clears all three together.
		/// </summary>
		private static readonly Dictionary<string, LoadedAssetBundle> LoadedBundles = new Dictionary<string, LoadedAssetBundle>();
		private static readonly Dictionary<string, string[]> BundleDependencies = new Dictionary<string, string[]>();
		/// <summary>
		/// Holds the names whose load is in progress; a second LoadBundle for one of them, such as
		/// through a dependency cycle, logs an error and returns.
		/// </summary>
		private static readonly HashSet<string> PendingLoads = new HashSet<string>();
		
		/// <summary>
		/// Returns the bundle with one more reference held, or null for an empty name or when
		/// loading leaves no entry. A bundle loaded once and then fetched twice here has RefCount 3
		/// and needs three releases.
		/// </summary>
		public AssetBundle GetBundle(string bundleName, LoadingPermission permission) {
			if (string.IsNullOrEmpty(bundleName)) {
				Logger.LogWarning("RESOURCE_LOADING", "Trying to get assetbundle with null/empty name");
				return null;
			}

			Logger.LogVerbose("RESOURCE_LOADING", $"Getting bundle {bundleName}");
			
			LoadedAssetBundle loaded;
			if (LoadedBundles.TryGetValue(bundleName, out loaded)) {
				Logger.LogVerbose("RESOURCE_LOADING", $"{bundleName} already loaded");
				++loaded.RefCount;
				return loaded.AssetBundle;
			}
			if (permission == LoadingPermission.NotAllowed) {
				throw new InvalidOperationException("Trying to get a bundle that hasn't been loaded: " + bundleName);
			}
			
			LoadBundle(bundleName);
			// LoadBundle can return without adding an entry, for example when the manifest is
			// missing, and then this returns null.
			return LoadedBundles.TryGetValue(bundleName, out loaded) ? loaded.AssetBundle : null;
		}

		/// <summary>
		/// Adds one reference to the named bundle, loading it from its cache file if it isn't
		/// loaded yet. For A depending on B, B loads first with count 1, then A with count 1.
		/// </summary>
		public void LoadBundle(string bundleName) {
			if (string.IsNullOrEmpty(bundleName)) {
				Logger.LogWarning("RESOURCE_LOADING", "Trying to load assetbundle with null/empty name");
				return;
			}

			LoadedAssetBundle loaded;
			if (LoadedBundles.TryGetValue(bundleName, out loaded)) {
				Logger.LogDebug("RESOURCE_LOADING", $"{bundleName} already loaded");
				++loaded.RefCount;
				return;
			}

			// In this mode the entry holds a null bundle and no dependencies are recorded.
			if (AssetBundlePrefs.SimulateBundles || AssetBundlePrefs.DisableAssetBundleDownload) {
				LoadedBundles.Add(bundleName, new LoadedAssetBundle(null));
				return;
			}

			float startTime = Time.realtimeSinceStartup;

			if (PendingLoads.Contains(bundleName)) {
				Logger.LogError("RESOURCE_LOADING", () => $"bundle '{bundleName}' was loaded while already loading!");
				return;
			}

			Logger.LogDebug("RESOURCE_LOADING", $"Loading asset bundle {bundleName} from thread {Thread.CurrentThread.ManagedThreadId}");
			// Added before the manifest check, and removed again on the early return when the
			// manifest is null.
			PendingLoads.Add(bundleName);
			if (Manifest == null) {
				Logger.LogError("RESOURCE_LOADING", $"Trying to load assetbundle {bundleName} before AssetBundleManifest is loaded!");
				PendingLoads.Remove(bundleName);
				return;
			}

			// The manifest's hash picks the cached version. An uncached version is not fetched
			// here: the cache is wiped and the identity signal sent, and then the call throws.
			var versionHash = Manifest.GetAssetBundleHash(bundleName);
			if (!Caching.IsVersionCached(bundleName, versionHash)) {
				PendingLoads.Remove(bundleName);
				WipeCacheAndReloadGame(bundleName);
				throw new InvalidOperationException($"Trying to load an AssetBundle that hasn't been cached [{bundleName}]");
			}

			string path = AssetBundleUtilities.GetPathForBundle(bundleName, versionHash);
			string[] deps = Manifest.GetAllDependencies(bundleName);
			for (int i = 0; i < deps.Length; ++i) {
				Logger.LogDebug("RESOURCE_LOADING", $"Loading dependency {deps[i]}");
				// Dependencies are loaded first, and each gets its own reference, released again
				// by ReleaseBundle. A dependency that is already loaded only gains a count. A
				// dependency that fails clears the pending name and releases the ones before it.
				try {
					LoadBundle(deps[i]);
				} catch (Exception) {
					PendingLoads.Remove(bundleName);
					for (int j = 0; j < i; ++j) {
						ReleaseBundle(deps[j]);
					}
					throw;
				}
			}
			BundleDependencies.Add(bundleName, deps);

			// LoadFromFile returns null on failure rather than throwing, and the check below
			// handles that.
			var bundle = AssetBundle.LoadFromFile(path);

			if (bundle == null) {
				string message = $"Failed to load {bundleName} from {path}";
				Logger.LogError("RESOURCE_LOADING", message);

				PendingLoads.Remove(bundleName);
				BundleDependencies.Remove(bundleName);
				for (int i = 0; i < deps.Length; ++i) {
					ReleaseBundle(deps[i]);
				}
				throw new ArgumentNullException(message);
			}

			float loadElapsedTime = Time.realtimeSinceStartup - startTime;
			Logger.LogDebug("RESOURCE_LOADING", () =>
				$"It took {loadElapsedTime.ToString("0.0000")} seconds to load assetbundle {bundleName}.");
			
			Logger.LogDebug("RESOURCE_LOADING", () => $"adding bundle '{bundleName}'");

			PendingLoads.Remove(bundleName);
			bundle.name = bundleName;
			// The bundle is recorded only after it has loaded; a failed file load throws after
			// clearing the pending name and releasing its dependencies.
			LoadedBundles.Add(bundleName, new LoadedAssetBundle(bundle));
		}

		/// <summary>
		/// Force-unloads every loaded bundle, clears the cache through the Caching interface,
		/// deletes the manifest version folder if it exists, logs the result and dispatches
		/// IdentityChangedSignal.
		/// </summary>
		private void WipeCacheAndReloadGame(string bundleName) {
			UnloadAllLoadedBundles(true);
			bool clearedCache = Caching.ClearCache();
			string versionFolder = AssetBundleManifestVersionPathsProvider.GetManifestVersionFolder();
			if (Directory.Exists(versionFolder)) {
				Directory.Delete(versionFolder, true);
			}
			string message = $"Tried to load an AssetBundle that wasn't cached [{bundleName}]. Clearing cache (succeeded: [{clearedCache}]) and restarting.";
			Logger.LogError("RESOURCE_LOADING", message);
			IdentityChangedSignal.Dispatch();
		}

		/// <summary>
		/// Each call removes one reference; releasing a name that isn't loaded only logs a warning
		/// and leaves the collections unchanged.
		/// </summary>
		public void ReleaseBundle(string bundleName) {
			LoadedAssetBundle loaded;
			if (!LoadedBundles.TryGetValue(bundleName, out loaded)) {
				Logger.LogWarning("RESOURCE_LOADING", $"Trying to ReleaseBundle {bundleName}, but it isn't loaded!");
				return;
			}

			// At zero the bundle and the objects loaded from it are unloaded, and then each
			// dependency loses the reference this bundle took, which can cascade down the
			// dependency chain.
			if (--loaded.RefCount == 0) {
				if (loaded.AssetBundle != null) {
					float startTime = Time.realtimeSinceStartup;

					loaded.AssetBundle.Unload(true);

					float elapsedTime = Time.realtimeSinceStartup - startTime;
					Logger.LogDebug("RESOURCE_LOADING", () =>
						$"It took {elapsedTime.ToString("0.0000")} seconds to unload assetbundle {bundleName}.");
				}

				LoadedBundles.Remove(bundleName);

				string[] deps;
				if (BundleDependencies.TryGetValue(bundleName, out deps)) {
					for (int i = 0; i < deps.Length; ++i) {
						ReleaseBundle(deps[i]);
					}
					BundleDependencies.Remove(bundleName);
				}
			}
		}

		/// <summary>
		/// Unload all bundles that aren't ref'd by any loaded objects.
		/// </summary>
		public void SoftUnloadAllLoadedBundles() {
			UnloadAllLoadedBundles(false);
		}

		/// <summary>
		/// With forceUnload true, objects already loaded from the bundles are destroyed too; false
		/// keeps them. Either way every entry is dropped, so later releases of those names only
		/// warn.
		/// </summary>
		private void UnloadAllLoadedBundles(bool forceUnload)
		{
			// Entries hold a null bundle in simulate mode, which this loop skips.
			foreach (var loadedAssetBundle in LoadedBundles)
			{
				if (loadedAssetBundle.Value.AssetBundle != null) {
					loadedAssetBundle.Value.AssetBundle.Unload(forceUnload);
				}
			}

			if (PendingLoads.Count != 0) {
				Logger.LogError("RESOURCE_LOADING", "Trying to clear all loaded bundles but a load is pending.");
			}
			LoadedBundles.Clear();
			BundleDependencies.Clear();
			PendingLoads.Clear();
		}

		public bool IsBundleLoaded(string bundleName) {
			return LoadedBundles.ContainsKey(bundleName);
		}

		public int GetNumLoadedBundles() {
			return LoadedBundles.Count;
		}
	}
	#endregion
}
