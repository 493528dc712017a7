/*
 * Binds each player entity to a player view in the scene, matching on whether the player is local.
 * For the matched view it looks up the sun, life and hand views by the ids set on that view and
 * fills them from the player and hand entities. It registers the player and hand views with
 * EntityViewMapper, spawns a hero view under the view's hero anchor and finally calls SetData on
 * the view. AssignPlayerData is the only entry point, and the private steps run per entity in that
 * fixed order.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
    public class PlayerDataAssigner
    {
        [Inject]
        public PlayerEntityFinder PlayerEntityFinder { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public EntityModel EntityModel { private get; set; }

        [Inject]
        public HeroViewFactory HeroViewFactory { private get; set; }

        public void AssignPlayerData()
        {
            // Collects the active PlayerViewComponent objects once, so every entity searches the
            // same array.
            var playerViews = Object.FindObjectsOfType<PlayerViewComponent>();
            List<Entity> playerEntities = PlayerEntityFinder.FindPlayerEntities();

            foreach (Entity playerEntity in playerEntities)
            {
                AssignPlayerToView(playerEntity, playerViews);
            }

        }

        private void AssignPlayerToView(Entity playerEntity, IEnumerable<PlayerViewComponent> playerViews)
        {
            bool isLocalPlayer = GameModel.IsLocalPlayer(playerEntity);

            foreach (var playerView in playerViews)
            {
                // The first view whose Local flag equals the entity's locality is used and the
                // loop stops; if none matches, the entity gets no view and nothing is reported.
                if (isLocalPlayer == playerView.IsLocal())
                {
                    AssignPlayerViewElements(playerEntity, playerView);
                    AddHeroViewToPlayerView(playerEntity, playerView);
                    // SetData runs last because it calls into LifeViewComponent, which is only set
                    // on the view by AssignPlayerViewElements above.
                    playerView.SetData(playerEntity);
                    break;
                }
            }
        }
        private void AddHeroViewToPlayerView(Entity playerEntity, PlayerViewComponent playerView)
        {
            HeroView hero = HeroViewFactory.CreateHero(playerEntity);
            // Setting the parent keeps the world transform, so local position, scale and rotation
            // are reset to put the hero exactly on the HeroPosition anchor.
            hero.GetGameObject().transform.parent = playerView.HeroPosition.transform;
            hero.GetGameObject().transform.localPosition = Vector3.zero;
            hero.GetGameObject().transform.localScale = Vector3.one;
            hero.GetGameObject().transform.localRotation = Quaternion.identity;
            playerView.HeroView = hero;
        }

        private void AssignPlayerViewElements(Entity playerEntity, PlayerViewComponent playerView)
        {
            SunCountView sunView = NonEntityViewMapper.GetViewObject<SunCountView>(playerView.SunViewId);
            LifeViewComponent lifeView = NonEntityViewMapper.GetViewObject<LifeViewComponent>(playerView.LifeViewId);
            HandView handView = NonEntityViewMapper.GetViewObject<HandView>(playerView.HandViewId);

            Engine.Components.SunCounter sunCounterComponent = playerEntity.GetComponent<Engine.Components.SunCounter>();

            sunView.SetEntityId(playerEntity.Id);
            // The sun display starts from the counter's base value.
            sunView.SetAvailableSun(sunCounterComponent.Amount.BaseValue);

            AssignHandEntityToView(playerEntity, handView);

            playerView.SunView = sunView;
            playerView.HandView = handView;
            playerView.LifeViewComponent = lifeView;
            EntityViewMapper.AddViewObject(playerEntity.Id, playerView);
        }

        private void AssignHandEntityToView(Entity playerEntity, HandView handView)
        {
            Entity handEntity = PlayerUtils.GetHandEntityFromPlayer(playerEntity, EntityModel);
            handView.SetData(handEntity);
            EntityViewMapper.AddViewObject(handEntity.Id, handView);
        }
    }
}
