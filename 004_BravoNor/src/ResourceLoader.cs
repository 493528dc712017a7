using System;

namespace BravoNor
{
    /// <summary>
    /// Loads assets by path (Resources or asset bundles) and unloads them again.
    /// </summary>
    public interface ResourceLoader
    {
	T LoadResource<T>(string resourcePath) where T : UnityEngine.Object;

	ResourceLoadRequest LoadResourceAsync<T>(string resourcePath, Action<T> onResourceLoaded) where T : UnityEngine.Object;

	I LoadResource<T, I>(string resourcePath) where T : UnityEngine.Object, I where I : class;

	T LoadPrefab<T>(string prefabPath) where T : class;

	void UnloadUnusedAssets();

	void UnloadAsset(string resourcePath);
    }
}
