using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Navigation from a player entity to the zones and cards that belong to it.
    /// </summary>
    public static class PlayerUtils
    {
        /// <summary>
        /// Null when the player has no deck association or the deck is gone.
        /// </summary>
        public static Entity GetDeckEntityFromPlayer(Entity player, EntityModel model)
        {
            DeckAssociation association = player.GetComponent<DeckAssociation>();
            return association == null ? null : model.GetEntityById(association.DeckEntityId);
        }

        public static Entity GetHandEntityFromPlayer(Entity player, EntityModel model)
        {
            HandAssociation association = player.GetComponent<HandAssociation>();
            return association == null ? null : model.GetEntityById(association.HandEntityId);
        }

        /// <summary>
        /// The asset id of the player's hero (its avatar prefab); null when the player has no hero.
        /// </summary>
        public static string GetHeroAssetIdFromPlayer(Entity player)
        {
            Hero hero = player.GetComponent<Hero>();
            return hero == null ? null : hero.AssetId;
        }

        /// <summary>
        /// The player an entity belongs to: a player is its own, a card its owner's; -1 for none.
        /// </summary>
        public static int GetPlayerId(Entity entity)
        {
            if (entity == null)
            {
                return -1;
            }
            if (entity.HasComponent<Player>())
            {
                return entity.Id;
            }

            Owner owner = entity.GetComponent<Owner>();
            return owner == null ? -1 : owner.OwnerId;
        }

        /// <summary>
        /// Makes the player the owner of every card in the list.
        /// </summary>
        public static void AssociateCardsWithPlayer(Entity player, List<Entity> cards)
        {
            foreach (Entity card in cards)
            {
                card.GetOrAddComponent<Owner>().OwnerId = player.Id;
            }
        }

        /// <summary>
        /// The id of the hero the player plays; null when the player has no hero.
        /// </summary>
        public static string GetHeroIdFromPlayer(Entity player)
        {
            Hero hero = player.GetComponent<Hero>();
            return hero == null ? null : hero.Guid;
        }
    }
}
