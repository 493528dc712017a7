/*
 * Adapts a plain resource loader to the interpreter interface. Before each load, it strips any
 * path up to and including the last "Resources" folder name. Success is reported as a non-null
 * result or request. Per-asset unloading does nothing here.
 */
using System;
using UnityEngine;

namespace BravoNor.Common
{
    public class ResourceLoaderInterpreter : IdInterpreter
    {
		private readonly ResourceLoader ResourceLoader;
		
		public ResourceLoaderInterpreter(ResourceLoader resLoader)
        {
			this.ResourceLoader = resLoader;
        }

		private string TrimResourcesFrom( string identifier )
		{
			// The match ignores case and takes the last occurrence: "Assets/Resources/UI/Button"
			// has index 7, so the first 16 characters are removed, leaving "/UI/Button".
			int index = identifier.LastIndexOf("Resources", StringComparison.InvariantCultureIgnoreCase);

			if (index == -1)
			{
				return identifier;
			}

			return identifier.Remove(0, index + "Resources".Length);
		}

		public bool LoadResource<T>(string identifier, out T loadedResource) where T : UnityEngine.Object
		{
			loadedResource = ResourceLoader.LoadResource<T>(TrimResourcesFrom(identifier));
			// UnityEngine.Object overloads ==, so an object that has been destroyed also counts as
			// a failed load.
			return loadedResource != null;
		}

		public bool LoadResourceAsync<T>(string identifier, Action<T> onResourceLoaded, out ResourceLoadRequest pendingRequest) where T : UnityEngine.Object
		{
			pendingRequest = ResourceLoader.LoadResourceAsync<T>(TrimResourcesFrom(identifier), onResourceLoaded);
			return pendingRequest != null;
		}

		public bool LoadPrefab<T>(string identifier, out T loadedResource) where T : class
		{
			loadedResource = ResourceLoader.LoadPrefab<T>(TrimResourcesFrom(identifier));
			return loadedResource != null;
		}
		
		public void UnloadUnusedAssets()
		{
			ResourceLoader.UnloadUnusedAssets();
		}

		/// <summary>
		/// Doesn't apply, but needs to be here because IdInterpreter has it.
		/// </summary>
		public void UnloadAsset( string identifier ) {}
	}
}
