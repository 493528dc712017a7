/*
 * Builds a complete hero view for a player entity by instantiating three prefabs through the
 * injected ResourceInstantiator: the avatar named by the player's hero asset id, a target icon,
 * and the shared hero shell. The shell then receives the entity, avatar and icon, preloads its
 * resources, pre-creates its block prefab under the context view, and gets the damage signal to
 * dispatch through.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using strange.extensions.context.api;
using UnityEngine;

namespace BravoNor.Game
{
    public class HeroViewFactory
    {
        public const string HERO_PREFAB = "Prefabs/Heroes/HeroShell";

        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject ParentView { private get; set; }

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        [Inject]
        public HeroDamageSignal DamageEventSignal { private get; set; }

        [Inject]
        public TargetIconViewFactory TargetIconFactory { private get; set; }

        public virtual HeroView CreateHero(Entity playerEntity)
        {
            // The avatar is created first, so a missing avatar asset throws before the icon or
            // shell is instantiated.
            HeroAvatarView avatar = CreateAvatar(playerEntity);
            var targetIcon = TargetIconFactory.CreateView(ResourceInstantiator);
            HeroView hero = ResourceInstantiator.InstantiatePrefab<HeroView, HeroViewComponent>(HERO_PREFAB);
            hero.SetData(playerEntity);
            hero.SetAvatar(avatar);
            hero.SetTargetIcon(targetIcon);
            hero.Preload(ResourceInstantiator);
            hero.PreInstantiateBlockPrefab(ResourceInstantiator, ParentView);
            hero.SetDamageEventDispatcher(DamageEventSignal);
            return hero;
        }

        private HeroAvatarView CreateAvatar(Entity playerEntity)
        {
            string heroAssetId = PlayerUtils.GetHeroAssetIdFromPlayer(playerEntity);
            return CreateAvatar(heroAssetId);
        }

        private HeroAvatarView CreateAvatar(string heroAssetId)
        {
            HeroAvatarView avatar = ResourceInstantiator.InstantiatePrefab<HeroAvatarView, HeroAvatarViewComponent>(heroAssetId);

            // A null result from the instantiator becomes a MissingHeroAvatarException naming the
            // asset id, so no hero is returned without an avatar.
            if (avatar == null)
            {
                throw new MissingHeroAvatarException(heroAssetId);
            }

            avatar.PrefabPath = heroAssetId;
            return avatar;
        }
    }
}
