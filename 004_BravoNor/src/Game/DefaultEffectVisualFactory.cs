/*
 * Precaches one effect prefab and builds DefaultEffectVisual animations from it. Precache sets a
 * pending-load count of one and asks the cache to load PrefabPath. On success the loaded
 * GameObject is stored; on success or failure the count is decremented, and onCached is called
 * when it reaches zero. CreateVisual copies the path, wait time and offset into a new visual
 * placed at the first target position. Uncache releases the path only if a resource was stored.
 */
using BravoNor.Common;
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game {
	public class DefaultEffectVisualFactory : EffectVisualFactory {
        public string PrefabPath = "Prefabs/FX/Melee_gb_v01";
        public float WaitTime;
        public Vector3 TargetOffset;

		private GameObject EffectResource;
		private int EffectLoadCount;

		public void OnDestroy() {
			this.EffectResource = null;
		}

		public override void Precache(ResourceCache cache, Action onCached) {
			// The count is set before the request, so a callback that fires during the request
			// already sees it.
			EffectLoadCount = 1;
            GetOrCacheAndStore(cache, PrefabPath, (go) => EffectResource = go, onCached);
		}

        private void GetOrCacheAndStore(ResourceCache cache, string path, Action<GameObject> storeAction, Action onAllCached) {
            cache.CacheResource<GameObject>(path, (receivedPath, success) => {
                if (success) {
                    HandleResourceCached(cache, storeAction, receivedPath, onAllCached);
                } else {
                    HandleResourceCacheFailed(onAllCached);
                }
            });
        }

        private void HandleResourceCached(ResourceCache cache, Action<GameObject> storeAction, string resourcePath, Action onAllCached) {
            storeAction((GameObject)cache.GetCachedResource(resourcePath));
            DecrementLoadCountAndDispatchIfDone(onAllCached);
        }

        private void HandleResourceCacheFailed(Action onAllCached) {
            DecrementLoadCountAndDispatchIfDone(onAllCached);
        }

        private void DecrementLoadCountAndDispatchIfDone(Action onAllCached) {
            // onCached fires only when the count reaches exactly zero, so an extra decrement that
            // takes it negative does not fire it again.
            EffectLoadCount--;
            if (EffectLoadCount == 0) {
                onAllCached();
            }
        }

		public override EffectAnimation CreateVisual(EffectAnimationFactory factory, List<Vector3> targetPositions, CardView card) {
			// With no target positions a NullEffectAnimation is returned; positions after the
			// first are ignored.
			if (targetPositions.Count < 1) {
				return factory.CreateEffectAnimation<NullEffectAnimation>();
			}

			var defaultEffectVisual = factory.CreateEffectAnimation<DefaultEffectVisual>();
			defaultEffectVisual.EffectResourcePath = this.PrefabPath;
			defaultEffectVisual.DamageLocation = targetPositions[0];
			defaultEffectVisual.SourceCardView = card;
			defaultEffectVisual.WaitTime = WaitTime;
            defaultEffectVisual.TargetOffset = TargetOffset;
            return defaultEffectVisual;
		}

        public override void Uncache(ResourceCache cache) {
			if(EffectResource != null) {
				cache.UncacheResource(PrefabPath);
			}
		}
	}
}
