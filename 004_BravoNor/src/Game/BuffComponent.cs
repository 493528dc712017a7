/*
 * Preloads four stat-change effect prefabs through a ResourceCache and uses them to build
 * BuffCardEffectAnimation instances. Precache starts a countdown at four and calls onCached once
 * every load has reported, whether it succeeded or failed. A failed load leaves its slot null.
 * CreateBuffAnimation hands the prefabs to the animation, except for a card in the opponent's
 * hand, which gets none.
 */
using System;
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game
{
    public class BuffComponent : MonoBehaviour, PrecacheableResource, BuffAnimationFactory
    {
        private GameObject AttackBuffEffectResource;
        private GameObject AttackDebuffEffectResource;
        private GameObject HealthBuffEffectResource;
        private GameObject HealthDebuffEffectResource;
        
        /// <summary>
        /// Public so they can be changed in the inspector; Precache reads them.
        /// </summary>
        public string AttackBuffPrefabPath = "Prefabs/FX/figurine_buffAttack";
        public string AttackDebuffPrefabPath = "Prefabs/FX/figurine_debuffAttack";
        public string HealthBuffPrefabPath = "Prefabs/FX/figurine_buffHealth";
        public string HealthDebuffPrefabPath = "Prefabs/FX/figurine_debuffHealth";
        
        /// <summary>
        /// The number of cache requests still pending from the last Precache.
        /// </summary>
        private int EffectLoadCount;

        public void OnDestroy()
        {
            AttackBuffEffectResource = null;
            AttackDebuffEffectResource = null;
            HealthBuffEffectResource = null;
            HealthDebuffEffectResource = null;
        }

        public EffectAnimation CreateBuffAnimation(EffectAnimationFactory factory, LocalCardChecker localCardChecker, CardView card, int attackDelta, int healthDelta)
        {
            BuffCardEffectAnimation animation = factory.CreateEffectAnimation<BuffCardEffectAnimation>();
            // Cards in the local hand and anywhere other than the opponent's hand get the same
            // prefabs; only the opponent's hand branch differs.
            if(localCardChecker.IsInLocalHand(card))
            {
                animation.AttackBuffEffectResource = AttackBuffEffectResource;
                animation.AttackDebuffEffectResource = AttackDebuffEffectResource;
                animation.HealthBuffEffectResource = HealthBuffEffectResource;
                animation.HealthDebuffEffectResource = HealthDebuffEffectResource;
            }else if (localCardChecker.IsInOpponentHand(card))
            {
                // With null resources the controllers spawn no effect prefab, but the stat
                // animations still play.
                animation.AttackBuffEffectResource = null;
                animation.AttackDebuffEffectResource = null;
                animation.HealthBuffEffectResource = null;
                animation.HealthDebuffEffectResource = null;
            }else
            {
                animation.AttackBuffEffectResource = AttackBuffEffectResource;
                animation.AttackDebuffEffectResource = AttackDebuffEffectResource;
                animation.HealthBuffEffectResource = HealthBuffEffectResource;
                animation.HealthDebuffEffectResource = HealthDebuffEffectResource;
            }
            // Only the entity ID is stored, and the animation looks up the view again when it
            // starts.
            animation.CardId = card.GetCardEntityId();
            animation.AttackDelta = attackDelta;
            animation.HealthDelta = healthDelta;
            return animation;
        }

        public void Precache(global::BravoNor.Common.ResourceCache cache, Action onCached)
        {
            // Set before any request is made, so a callback that runs during these calls counts
            // down from four. For example, three successes and one failure take it 4→3→2→1→0, call
            // onCached once and leave one prefab null.
            this.EffectLoadCount = 4;
            GetOrCacheAndStore(cache, AttackBuffPrefabPath, (go) => AttackBuffEffectResource = go, onCached);
            GetOrCacheAndStore(cache, AttackDebuffPrefabPath, (go) => AttackDebuffEffectResource = go, onCached);
            GetOrCacheAndStore(cache, HealthBuffPrefabPath, (go) => HealthBuffEffectResource = go, onCached);
            GetOrCacheAndStore(cache, HealthDebuffPrefabPath, (go) => HealthDebuffEffectResource = go, onCached);
        }

        private void GetOrCacheAndStore(global::BravoNor.Common.ResourceCache cache, string path, Action<GameObject> storeAction, Action onAllCached)
        {
            
            cache.CacheResource<GameObject>(path, (receivedPath, success) =>{
                if (success)
                {                    
                    // The path passed back by the callback is used to fetch the loaded object from
                    // the cache.
                    HandleResourceCached(cache, storeAction, receivedPath, onAllCached);
                }
                else
                {
                    // A failure still counts toward the total, so onCached is not left waiting on
                    // a load that failed.
                    HandleResourceCacheFailed(onAllCached);
                }
            });
        }
        
        private void HandleResourceCached(global::BravoNor.Common.ResourceCache cache, Action<GameObject> storeAction, string resourcePath, Action onAllCached)
        {
            storeAction((GameObject)cache.GetCachedResource(resourcePath));
            DecrementLoadCountAndDispatchIfDone(onAllCached);
        }

        private void HandleResourceCacheFailed(Action onAllCached)
        {
            DecrementLoadCountAndDispatchIfDone(onAllCached);
        }
        
        private void DecrementLoadCountAndDispatchIfDone(Action onAllCached)
        {
            --this.EffectLoadCount;
            if (this.EffectLoadCount == 0)
            {
                onAllCached();
            }
        }
    }
}
