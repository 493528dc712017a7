/*
 * Resolves asset identifiers to bundled assets for the interpreter-based resource loader. Each
 * entry point turns the identifier into an Assets path and asks the path provider whether that
 * path is bundled. Only then does it hand the path to AssetBundleManager; a path that isn't
 * bundled just reports failure.
 */
namespace BravoNor.Common {
	using System;

	using UnityEngine;

	public class AssetBundleInterpreter : IdInterpreter {
		private readonly AssetBundleManager AssetBundleLoader;
		private readonly AssetPathProviderInterface PathProvider;
		
		public AssetBundleInterpreter(AssetBundleManager abLoader, AssetPathProviderInterface pathProvider) {
			AssetBundleLoader = abLoader;
			PathProvider = pathProvider;
		}

		/// <summary>
		/// The prefix test ignores case, so "assets/x" stays as it is, while "ui/icon" becomes
		/// "Assets/Ship/ui/icon".
		/// </summary>
		private string IdToAssetPath(string identifier) {
			if (identifier.StartsWith("assets", true, null)) {
				return identifier;
			}
			return "Assets/Ship/" + identifier;
		}

		public bool LoadResource<T>(string identifier, out T loadedResource) where T : UnityEngine.Object {
			loadedResource = null;
			identifier = IdToAssetPath(identifier);
			if (PathProvider.IsAssetBundled(identifier)) {
				loadedResource = AssetBundleLoader.LoadAssetBlocking<T>(identifier);
			}
			return loadedResource != null;
		}

		public bool LoadResourceAsync<T>(string identifier, Action<T> onResourceLoaded, out ResourceLoadRequest pendingRequest) where T : UnityEngine.Object {
			pendingRequest = null;
			identifier = IdToAssetPath(identifier);
			if (PathProvider.IsAssetBundled(identifier)) {
				pendingRequest = AssetBundleLoader.LoadAssetAsync(identifier, onResourceLoaded);
			}
			return pendingRequest != null;
		}

		/// <summary>
		/// LoadResource turns the path into an Assets path again, which leaves the already prefixed
		/// path unchanged. The result is true once the GameObject loads, even if it has no T
		/// component.
		/// </summary>
		public bool LoadPrefab<T>(string identifier, out T loadedResource) where T : class {
			loadedResource = null;
			identifier = IdToAssetPath(identifier);
			GameObject loadedGameObject;
			if (!LoadResource(identifier, out loadedGameObject)) {
				return false;
			}
			loadedResource = loadedGameObject.GetComponent<T>();
			return true;
		}

		public void UnloadUnusedAssets() {
		}

		/// <summary>
		/// Releases one reference on the asset's bundle through the manager.
		/// </summary>
		public void UnloadAsset(string identifier) {
			identifier = IdToAssetPath(identifier);
			if (PathProvider.IsAssetBundled(identifier)) {
				AssetBundleLoader.UnloadAsset(identifier);
			}
		}
	}
}
