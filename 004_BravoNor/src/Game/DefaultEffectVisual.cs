/*
 * A one-shot effect visual. On start it spawns the cached effect prefab under the context root
 * view at DamageLocation plus TargetOffset, then dispatches its complete signal after WaitTime.
 * The spawned object gets a DestroyAfterAnimation whose destroyer is tied to the resource path and
 * cache. IsCompleted and CanYield return true from the start.
 */
using UnityEngine;
using BravoNor.Common;
using BravoNor.Utilities;
using strange.extensions.context.api;

namespace BravoNor.Game {
    public class DefaultEffectVisual : EffectAnimation, CardViewProvider {
        public string EffectResourcePath;
        public Vector3 DamageLocation;
        public CardView SourceCardView;
        public float WaitTime;
        public Vector3 TargetOffset;

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }
        [Inject]
        public TweenFactory TweenFactory { private get; set; }
        [Inject]
        public ResourceCache ResourceCache { private get; set; }
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject RootView { private get; set; }

        public CardView CardView {
            get {
                return SourceCardView;
            }
        }

        protected override void OnStarted() {
            CreateEffect();
            TweenFactory.DelayedCall(WaitTime, HandleComplete);
        }

        private void CreateEffect() {
            var effectResource = ResourceCache.GetCachedResource(EffectResourcePath) as GameObject;
            // If the cached resource is missing or is not a GameObject, nothing is spawned, but
            // the complete signal still fires after WaitTime.
            if (null != effectResource) {
                var instance = ResourceInstantiator.InstantiatePrefabWithoutContextAdd(effectResource, RootView);
                var destroyAfterAnimation = instance.EnsureComponent<DestroyAfterAnimation>();
                destroyAfterAnimation.Destroyer = new CachedObjectDestroyer(EffectResourcePath, ResourceCache);
                instance.transform.position = DamageLocation + TargetOffset;
            }
        }

        public override bool IsCompleted()
		{
			return true;
		}

		public override bool CanYield()
		{
			return true;
		}

		private void HandleComplete() {
			CompleteSignal.Dispatch(this);
		}
	}
}
