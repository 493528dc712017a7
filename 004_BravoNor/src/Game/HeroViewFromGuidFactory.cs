/*
 * Creates hero views from a hero asset id rather than a player entity, either at once or
 * asynchronously. The synchronous path instantiates the avatar and the shared hero shell, attaches
 * the avatar and preloads, but sets no entity data, target icon or damage dispatcher. The
 * asynchronous path starts two loads, the shell prefab and the avatar prefab, and routes both
 * results into one private coordinator that waits for both before instantiating copies and
 * invoking the caller's callback. Avatar-only loading is handed straight to the instantiator's
 * async prefab call.
 */
using BravoNor.Engine;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
    public class HeroViewFromGuidFactory
    {
        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public GameObjectInstantiator GameObjectInstantiator { private get; set; }

        public virtual HeroView CreateHero(string heroAssetId)
        {
            HeroAvatarView avatar = CreateAvatar(heroAssetId);
            HeroView hero = ResourceInstantiator.InstantiatePrefab<HeroView, HeroViewComponent>(HeroViewFactory.HERO_PREFAB);
            hero.SetAvatar(avatar);
            hero.Preload(ResourceInstantiator);
            return hero;
        }

        private HeroAvatarView CreateAvatar(string heroAssetId)
        {
            // A failed instantiation returns null and is turned into MissingHeroAvatarException,
            // the same rule HeroViewFactory keeps.
            HeroAvatarView avatar = ResourceInstantiator.InstantiatePrefab<HeroAvatarView, HeroAvatarViewComponent>(heroAssetId);

            if (avatar == null)
            {
                throw new MissingHeroAvatarException(heroAssetId);
            }

            avatar.PrefabPath = heroAssetId;
            return avatar;
        }

        public ResourceLoadRequest CreateHeroAsync(string heroAssetId, System.Action<HeroView> onCompletion)
        {
            CreateHeroAsyncCoordinator coordinator = new CreateHeroAsyncCoordinator(onCompletion, GameObjectInstantiator);
            // Both requests are grouped so the caller can track the two loads through the one
            // returned handle.
            MultipleUnityResourceLoadRequest request = new MultipleUnityResourceLoadRequest();
            ResourceLoadRequest heroViewRequest = ResourceInstantiator.LoadResourceAsync<GameObject>(HeroViewFactory.HERO_PREFAB, coordinator.OnHeroViewLoaded);
            ResourceLoadRequest avatarViewRequest = ResourceInstantiator.LoadResourceAsync<GameObject>(heroAssetId, coordinator.OnHeroAvatarViewLoaded);
            request.AddRequest(heroViewRequest);
            request.AddRequest(avatarViewRequest);
            return request;
        }

        public ResourceLoadRequest CreateAvatarAsync(string heroAssetId, System.Action<HeroAvatarView> onCompletion, GameObject parent = null)
        {
            ResourceLoadRequest request = ResourceInstantiator.InstantiatePrefabAsync<HeroAvatarView, HeroAvatarViewComponent>(heroAssetId, onCompletion, parent);
            return request;
        }

        /// <summary>
        /// Collects the two async load results, which may arrive in either order; each callback
        /// stores its component and re-checks, so completion fires only once both fields are set.
        /// </summary>
        private class CreateHeroAsyncCoordinator
        {
            private HeroView HeroView;
            private HeroAvatarView HeroAvatarView;
            private readonly GameObjectInstantiator Instantiator;
            private readonly System.Action<HeroView> OnCompletion;

            public CreateHeroAsyncCoordinator(System.Action<HeroView> onCompletion, GameObjectInstantiator instantiator)
            {
                OnCompletion = onCompletion;
                Instantiator = instantiator;
            }

            public void OnHeroViewLoaded(GameObject heroViewObject)
            {
                HeroView = heroViewObject.GetComponent<HeroView>();
                CheckForCompletion();
            }

            public void OnHeroAvatarViewLoaded(GameObject heroAvatarViewObject)
            {
                HeroAvatarView = heroAvatarViewObject.GetComponent<HeroAvatarView>();
                CheckForCompletion();
            }

            /// <summary>
            /// If a loaded object lacks the expected component, its field stays null and the
            /// completion callback is not invoked.
            /// </summary>
            private void CheckForCompletion()
            {
                bool hasHeroViewAssetLoaded = HeroView != null;
                bool hasHeroAvatarViewAssetLoaded = HeroAvatarView != null;
                if (hasHeroViewAssetLoaded && hasHeroAvatarViewAssetLoaded)
                {
                    // The loaded objects serve as templates: copies of the shell and avatar are
                    // instantiated, and the copies' components are wired together and passed to
                    // the callback.
                    var heroViewObj = Instantiator.InstantiatePrefabWithoutContextAdd(HeroView.GetGameObject());
                    var heroView = heroViewObj.GetComponent<HeroViewComponent>();

                    var avatarViewObj = Instantiator.InstantiatePrefabWithoutContextAdd(HeroAvatarView.GetGameObject());
                    var heroAvatarView = avatarViewObj.GetComponent<HeroAvatarViewComponent>();
                    heroView.SetAvatar(heroAvatarView);
                    OnCompletion.Invoke(heroView);
                }
            }
        }
    }
}
