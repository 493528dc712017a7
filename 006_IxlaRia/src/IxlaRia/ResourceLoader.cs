/*
 * Forwards loading and instantiation to delegates stored by SetResourceLoaderDelegates. When a
 * delegate is missing, synchronous calls return null and the asynchronous call does nothing.
 */
using System;
using UnityEngine;

namespace IxlaRia {
    public class ResourceLoader : IResourceLoader {
        private ResourceLoaderDelegates Loader;
        
        public ResourceLoader() {
        }

        public void SetResourceLoaderDelegates(ResourceLoaderDelegates delegates) {
            Loader = delegates;
        }

        public UnityEngine.Object LoadResource(string resourcePath) {
            if (Loader.loader == null) {
                return null;
            }
            return Loader.loader(resourcePath);
        }

        public void LoadResourceAsync(string resourcePath, Action<UnityEngine.Object> onResourceLoaded) {
            // With no async delegate, onResourceLoaded is never invoked, so a caller waiting on it
            // gets no reply.
            if (Loader.asyncLoader == null) {
                return;
            }
            Loader.asyncLoader(resourcePath, onResourceLoaded);
        }

        public GameObject InstantiatePrefab(GameObject templatePrefab) {
            if (Loader.instantiator == null) {
                return null;
            }
            return Loader.instantiator(templatePrefab);
        }
    }
}
