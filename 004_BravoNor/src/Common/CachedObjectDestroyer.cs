using UnityEngine;

namespace BravoNor.Common
{
    /// <summary>
    /// Pairs destroying an instance with releasing one reference on its cached source.
    /// </summary>
    public class CachedObjectDestroyer : ObjectLifecycleManager
    {
        private readonly string ResourcePath;
        private readonly ResourceCache Cache;

        /// <summary>
        /// Creates a destroyer that's linked to a managed resource because instantiation of the
        /// resource was managed by the Cache that's passed to the constructor.
        /// </summary>
        /// <param name="resourcePath">Path of the resource handled by the Cache (passed to the constructor)</param>
        /// <param name="cache">Resource management handler</param>
        public CachedObjectDestroyer(string resourcePath, ResourceCache cache)
        {
            ResourcePath = resourcePath;
            Cache = cache;
        }

        public void Destroy(Object obj)
        {
            // Destroy runs before the reference is released, so each call drops exactly one
            // reference.
            Object.Destroy(obj);
            Cache.UncacheResource(ResourcePath);
        }
    }
}
