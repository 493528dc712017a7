/*
 * Loads single assets out of asset bundles. The path provider maps an asset path to its bundle and
 * to its name inside the bundle, and the heap holds the bundle. Both the blocking and the async
 * load first ask the heap for an already loaded bundle; if that throws, they load the bundle
 * synchronously and go on. Every successful GetBundle adds a reference, so each asset load should
 * be matched by an UnloadAsset that releases one. Async results reach the caller through a
 * coroutine on the injected scheduler.
 */
namespace BravoNor.Common {
	using System;
	using System.Collections;

	using BravoNor.Application;
	using BravoNor.Engine;

	using UnityEngine;

	#region AssetBundleManager
	/// AssetBundleManager
	public class AssetBundleManager {

		[Inject]
		public AsyncScheduler Scheduler { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

		[Inject]
		public AssetBundleHeap AssetBundleHeap { private get; set; }
		
		[Inject]
		public AssetPathProviderInterface PathProvider { private get; set; }
		
		[Profiled]
		public AssetType LoadAssetBlocking<AssetType>(string assetName) where AssetType : UnityEngine.Object {
			string bundleName = PathProvider.AssetPathToBundleName(assetName);
			if (string.IsNullOrEmpty(bundleName)) {
				return null;
			}
			// This only warns; the fallback below still loads the bundle.
			if (!AssetBundleHeap.IsBundleLoaded(bundleName)) {
				Logger.LogWarning("RESOURCE_LOADING", $"Calling LoadAssetBlocking for '{assetName}' without loading the bundle '{bundleName}' first");
			}
			string realPath = PathProvider.AssetPathToUsableAssetName(assetName);

			float startTime = Time.realtimeSinceStartup;

			// startTime is taken before the first attempt, so the logged time includes any
			// fallback bundle load.
			Func<AssetBundleHeap.LoadingPermission, AssetType> loadWrapper = (loadPermission) => {
				AssetBundle bundle = AssetBundleHeap.GetBundle(bundleName, loadPermission);
				if (bundle == null) {
					Logger.LogError("RESOURCE_LOADING", () => $"Null bundle loaded: {bundleName}");
					return null;
				}

				var result = bundle.LoadAsset<AssetType>(realPath);

				float elapsedTime = Time.realtimeSinceStartup - startTime;

				Logger.LogDebug("RESOURCE_LOADING", () =>
					$"It took {elapsedTime.ToString("0.0000")} seconds to load {realPath} from asset bundles.");
				return result;
			};

			// With NotAllowed, InvalidOperationException comes only from a bundle that isn't
			// loaded, and the catch then loads it. The same exception from the Allowed call, such
			// as an uncached bundle, propagates.
			try {
				return loadWrapper(AssetBundleHeap.LoadingPermission.NotAllowed);
			} catch (InvalidOperationException) {
				return loadWrapper(AssetBundleHeap.LoadingPermission.Allowed);
			}
		}

		/// <summary>
		/// Returns a request the caller can cancel, or null when the path has no bundle or the
		/// bundle is null. The callback runs after Unity's load request completes.
		/// </summary>
		public ResourceLoadRequest LoadAssetAsync<AssetType>(string assetName, Action<AssetType> onResourceLoaded) where AssetType : UnityEngine.Object {
			float startTime = Time.realtimeSinceStartup;

			string bundleName = PathProvider.AssetPathToBundleName(assetName);

			if (string.IsNullOrEmpty(bundleName)) {
				return null;
			}
			string realPath = PathProvider.AssetPathToUsableAssetName(assetName);

			Logger.LogDebug("RESOURCE_LOADING", $"Loading {assetName} from bundle {bundleName} using name {realPath}");

			ResourceLoadRequest resourceLoadRequest;
			try {
				AssetBundle bundle = AssetBundleHeap.GetBundle(bundleName, AssetBundleHeap.LoadingPermission.NotAllowed);
				resourceLoadRequest = LoadAssetFromBundleAsync(bundle, realPath, startTime, onResourceLoaded);
			} catch (InvalidOperationException) {
				Logger.LogWarning("RESOURCE_LOADING", $"Calling LoadAssetAsync for {bundleName} without loading the bundle first. This will block.");
				AssetBundle bundle = AssetBundleHeap.GetBundle(bundleName, AssetBundleHeap.LoadingPermission.Allowed);
				resourceLoadRequest = LoadAssetFromBundleAsync(bundle, realPath, startTime, onResourceLoaded);
			}
			return resourceLoadRequest;
		}

		private IEnumerator AssetDatabaseLoadAfterWait(Action onRequestComplete) {
			yield return 0; //wait a frame to simulate async load
			onRequestComplete();
		}

		private ResourceLoadRequest LoadAssetFromAssetDatabaseAsync<AssetType>(string assetPath, float startTime, Action<AssetType> onResourceLoaded) where AssetType : UnityEngine.Object {
			UnityResourceLoadRequest resourceLoadRequest = new UnityResourceLoadRequest();
			Scheduler.ScheduleCoroutine(AssetDatabaseLoadAfterWait(() => {
			}));
			return resourceLoadRequest;
		}

		private IEnumerator WaitForAssetBundleLoad(AssetBundleRequest unityLoadReq, Action onRequestComplete) {
			yield return unityLoadReq;
			onRequestComplete();
		}

		/// <summary>
		/// The coroutine waits on Unity's request and logs the elapsed time. It skips the callback
		/// if the returned request was canceled in the meantime. Otherwise it passes the asset cast
		/// with as, so a type mismatch delivers null.
		/// </summary>
		private ResourceLoadRequest LoadAssetFromBundleAsync<AssetType>(AssetBundle bundle, string assetName, float startTime, Action<AssetType> onResourceLoaded) where AssetType : UnityEngine.Object {
			if (bundle == null) {
				Logger.LogError("RESOURCE_LOADING", () => $"Null bundle loaded for asset: {assetName}");
				return null;
			}
			AssetBundleRequest unityLoadReq = bundle.LoadAssetAsync<AssetType>(assetName);
			UnityResourceLoadRequest resourceLoadRequest = new UnityResourceLoadRequest();

			Scheduler.ScheduleCoroutine(WaitForAssetBundleLoad(unityLoadReq, () => {
				float elapsedTime = Time.realtimeSinceStartup - startTime;
				Logger.LogDebug("RESOURCE_LOADING", () =>
					$"It took {elapsedTime.ToString("0.0000")} seconds to asynchronously load {assetName} from asset bundles.");

				if (resourceLoadRequest.IsCanceled()) {
					return;
				}
				Logger.LogDebug("RESOURCE_LOADING", () =>
					$"{assetName} is {(unityLoadReq.asset == null ? "NULL" : "not null")} (type: {(unityLoadReq.asset == null ? "NULL" : unityLoadReq.asset.GetType().ToString())}) [{typeof(AssetType)}]");

				onResourceLoaded(unityLoadReq.asset as AssetType);
			}));
			return resourceLoadRequest;
		}
		
		/// <summary>
		/// Releases one heap reference on the asset's bundle; a path that maps to no bundle is
		/// ignored.
		/// </summary>
		public void UnloadAsset(string resourcePath) {
			string bundleName = PathProvider.AssetPathToBundleName(resourcePath);
			if (!string.IsNullOrEmpty(bundleName)) {
				AssetBundleHeap.ReleaseBundle(bundleName);
			}
		}
	}
	#endregion
}
