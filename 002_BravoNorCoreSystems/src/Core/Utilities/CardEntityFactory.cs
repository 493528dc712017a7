using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Builds card entities in the model from the card catalogue. The effect entities listed in a
    /// card's EffectEntitiesDescriptor become entities of their own, each pointing back at the
    /// card through EffectEntity, and the card lists them in EffectEntities.
    /// </summary>
    public class CardEntityFactory
    {
        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        /// <summary>
        /// Null when the guid is not in the catalogue.
        /// </summary>
        public Entity CreateCardEntity(int cardGuid)
        {
            CardData cardData = CardDataProvider.GetCardData(cardGuid);
            if (cardData == null)
            {
                return null;
            }

            Entity card = Model.CreateEntity();
            foreach (Component component in cardData.Components)
            {
                EffectEntitiesDescriptor descriptor = component as EffectEntitiesDescriptor;
                if (descriptor != null)
                {
                    CreateEffectEntities(card, descriptor.Entities);
                }
                else
                {
                    CopyComponent(card, component);
                }
            }

            card.GetOrAddComponent<Card>().Guid = cardGuid;
            return card;
        }

        /// <summary>
        /// The default owner is the player of the card's faction; a card of a faction that no
        /// player has stays without an owner.
        /// </summary>
        public Entity CreateCardEntityWithDefaultOwner(int cardGuid)
        {
            Entity card = CreateCardEntity(cardGuid);
            if (card == null)
            {
                return null;
            }

            Entity owner = FindPlayerOfSameFaction(card);
            if (owner != null)
            {
                PlayerUtils.AssociateCardsWithPlayer(owner, new List<Entity> { card });
            }

            return card;
        }

        private void CreateEffectEntities(Entity card, List<Entity> templates)
        {
            EffectEntities effectEntities = card.GetOrAddComponent<EffectEntities>();

            foreach (Entity template in templates)
            {
                Entity effectEntity = Model.CreateEntity();
                foreach (KeyValuePair<Type, Component> pair in template.ComponentMap)
                {
                    effectEntity.AddComponent(pair.Key).DeepCopyFrom(pair.Value, Instances);
                }

                effectEntity.GetOrAddComponent<EffectEntity>().SourceId = card.Id;
                effectEntities.EntityIds.Add(effectEntity.Id);
            }
        }

        private void CopyComponent(Entity entity, Component component)
        {
            entity.AddComponent(component.GetType()).DeepCopyFrom(component, Instances);
        }

        private Entity FindPlayerOfSameFaction(Entity card)
        {
            bool isPlants = card.HasComponent<Plants>();
            bool isZombies = card.HasComponent<Zombies>();

            foreach (Entity entity in Model.GetAllEntities())
            {
                if (!entity.HasComponent<Player>())
                {
                    continue;
                }

                if ((isPlants && entity.HasComponent<Plants>()) || (isZombies && entity.HasComponent<Zombies>()))
                {
                    return entity;
                }
            }

            return null;
        }
    }
}
