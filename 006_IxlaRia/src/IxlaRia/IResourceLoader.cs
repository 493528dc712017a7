using System;
using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// Loads resources and instantiates prefabs through the delegates the app sets.
    /// </summary>
    public interface IResourceLoader
    {
        void SetResourceLoaderDelegates(ResourceLoaderDelegates delegates);

        UnityEngine.Object LoadResource(string resourcePath);

        void LoadResourceAsync(string resourcePath, Action<UnityEngine.Object> onResourceLoaded);

        GameObject InstantiatePrefab(GameObject templatePrefab);
    }
}
