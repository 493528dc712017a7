using System;
using UnityEngine;

namespace IxlaRia
{
    /// <summary>
    /// How the app loads: a resource by path, at once or later, and a copy of a prefab. A delegate
    /// left unset is null.
    /// </summary>
    public struct ResourceLoaderDelegates
    {
        public Func<string, UnityEngine.Object> loader;
        public Action<string, Action<UnityEngine.Object>> asyncLoader;
        public Func<GameObject, GameObject> instantiator;
    }
}
