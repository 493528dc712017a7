/*
 * Plays a sweeping melee effect prefab at a damage location, choosing a left or right prefab from
 * the order of two target positions. The factory precaches both prefabs through the ResourceCache.
 * It counts down from two as each load succeeds or fails and calls onCached once both have
 * reported. It keeps the loaded objects only to decide what to uncache. Each SideSweepEffectVisual
 * looks its prefab up in the cache by path and spawns it at the first target position. It
 * completes after WaitTime seconds whether or not the prefab was found.
 */
using System;
using System.Collections.Generic;
using BravoNor.Common;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class SideSweepingEffectVisualFactory : EffectVisualFactory
    {
        public string SweepLeftPrefabPath = "Prefabs/FX/Melee_gb_v01";
        public string SweepRightPrefabPath = "Prefabs/FX/Melee_gb_v01";
        public float WaitTime;

        private GameObject SweepLeftEffectResource;
        private GameObject SweepRightEffectResource;

        /// <summary>
        /// Number of loads still outstanding during Precache; it is set before either request is
        /// made, so the count is already 2 even if a cache callback runs before CacheResource
        /// returns.
        /// </summary>
        private int EffectLoadCount;

        public void OnDestroy()
        {
            SweepLeftEffectResource = null;
            SweepRightEffectResource = null;
        }

        public override void Precache(ResourceCache cache, Action onCached)
        {
            EffectLoadCount = 2;

            GetOrCacheAndStore(cache, SweepLeftPrefabPath, (go) => SweepLeftEffectResource = go, onCached);
            GetOrCacheAndStore(cache, SweepRightPrefabPath, (go) => SweepRightEffectResource = go, onCached);
        }

        private void GetOrCacheAndStore(ResourceCache cache, string path, Action<GameObject> storeAction, Action onAllCached)
        {
            cache.CacheResource<GameObject>(path, (receivedPath, success) =>
            {
                if (success)
                    HandleResourceCached(cache, storeAction, receivedPath, onAllCached);
                else
                    HandleResourceCacheFailed(onAllCached);
            });
        }

        private void HandleResourceCached(ResourceCache cache, Action<GameObject> storeAction, string resourcePath, Action onAllCached)
        {
            storeAction((GameObject)cache.GetCachedResource(resourcePath)); 
            DecrementLoadCountAndDispatchIfDone(onAllCached);
        }

        /// <summary>
        /// A failed load still counts toward completion, so onCached runs even when a prefab is
        /// missing; the matching stored field just stays null.
        /// </summary>
        private void HandleResourceCacheFailed(Action onAllCached)
        {
            DecrementLoadCountAndDispatchIfDone(onAllCached);
        }

        private void DecrementLoadCountAndDispatchIfDone(Action onAllCached)
        {
            EffectLoadCount--;

            // The zero check means onCached runs once per Precache, on the second callback.
            if (EffectLoadCount == 0)
            {
                onAllCached();
            }
        }

        public override EffectAnimation CreateVisual(EffectAnimationFactory factory, List<Vector3> targetPositions, CardView card)
        {
            // Two positions are needed to pick a direction; any other count yields a
            // NullEffectAnimation, so nothing is shown.
            if (targetPositions.Count != 2)
            {
                return new NullEffectAnimation();
            }

            var animation = factory.CreateEffectAnimation<SideSweepEffectVisual>();

            // If the first position is to the right of the second, for example x 3 against x 1,
            // the left sweep is used; equal x values fall through to the right prefab.
            if(targetPositions[0].x > targetPositions[1].x)
            {
                animation.EffectResourcePath = SweepLeftPrefabPath;
            }
            else
            {
                animation.EffectResourcePath = SweepRightPrefabPath;
            }

            animation.DamageLocation = targetPositions[0];
            animation.SourceCardView = card;
            animation.WaitTime = WaitTime;
            return animation;
        }

        public override void Uncache(ResourceCache cache)
        {
            // A path is uncached only if its load succeeded during Precache and stored a resource.
            if (SweepLeftEffectResource != null)
            {
                cache.UncacheResource(SweepLeftPrefabPath);
            }

            if (SweepRightEffectResource != null)
            {
                cache.UncacheResource(SweepRightPrefabPath);
            }
        }
    }

    public class SideSweepEffectVisual : EffectAnimation, CardViewProvider
    {
        public string EffectResourcePath;
        public Vector3 DamageLocation;
        public CardView SourceCardView;
        public float WaitTime;

        private bool IsComplete;

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public ResourceCache ResourceCache { private get; set; }

        protected override void OnStarted()
        {
            CreateEffect();

            // Completion depends on WaitTime alone, not on the spawned effect's own animation.
            TweenFactory.GetInstance().DelayedCall(WaitTime, HandleComplete);
        }

        private void CreateEffect()
        {
            // The prefab is fetched from the cache at play time; if it is absent or not a
            // GameObject, no effect spawns but the timed completion still runs.
            var effectResource = ResourceCache.GetCachedResource(EffectResourcePath) as GameObject;

            if (effectResource != null)
            {
                GameObject effect = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(effectResource);
                var destroy = effect.EnsureComponent<DestroyAfterAnimation>();
                // The spawned instance gets a CachedObjectDestroyer built from the same path and
                // cache, used by DestroyAfterAnimation once its animation ends.
                destroy.Destroyer = new CachedObjectDestroyer(EffectResourcePath, ResourceCache);
                effect.transform.position = DamageLocation;
            }
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return IsComplete;
        }

        private void HandleComplete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        /// <summary>
        /// Satisfies CardViewProvider by exposing the source card passed in by the factory.
        /// </summary>
        public CardView CardView { get { return SourceCardView; } }
    }
}
