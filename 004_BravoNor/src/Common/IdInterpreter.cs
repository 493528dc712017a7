using System;

namespace BravoNor.Common
{
	/// <summary>
	/// One way of turning an asset id into a loaded asset; each call answers false when this
	/// interpreter does not handle the id.
	/// </summary>
	public interface IdInterpreter
	{
		bool LoadResource<T>(string identifier, out T loadedResource) where T : UnityEngine.Object;

		bool LoadResourceAsync<T>(string identifier, Action<T> onResourceLoaded, out ResourceLoadRequest pendingRequest) where T : UnityEngine.Object;

		bool LoadPrefab<T>(string identifier, out T loadedResource) where T : class;

		void UnloadUnusedAssets();

		void UnloadAsset(string identifier);
	}
}
