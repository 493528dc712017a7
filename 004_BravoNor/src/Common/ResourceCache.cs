using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Keeps loaded assets by path so views can be instantiated from them without another load.
	/// </summary>
	public interface ResourceCache
	{
		ResourceLoadRequest CacheResource(string path, Action<string, bool> onCached);

		ResourceLoadRequest CacheResource<T>(string path, Action<string, bool> onCached) where T : UnityEngine.Object;

		UnityEngine.Object GetCachedResource(string path);

		T GetInstance<T>(string path, GameObjectInstantiator instantiator, GameObject parent = null) where T : View;

		void UncacheResource(string path);

		void Clear();
	}
}
