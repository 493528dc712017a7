using System;
using System.Collections.Generic;

namespace BravoNor.Inventory
{
    public class PlayerInventoryUtility
    {
        public const string DEFAULT_PLANT_HERO_ID = "Penelopea";
        public const string DEFAULT_ZOMBIE_HERO_ID = "CptBrainz";

        /// <summary>
        /// Adds to an existing count or starts a new entry; quantity is not checked, so a negative
        /// value lowers the count.
        /// </summary>
        public static void AddCardToInventory(int cardGuid, Dictionary<int, int> cardsInventory, int quantity = 1)
        {
            if(!cardsInventory.ContainsKey(cardGuid))
            {
                cardsInventory[cardGuid] = quantity;
            }
            else
            {
                cardsInventory[cardGuid] += quantity;
            }
        }


        /// <summary>
        /// Heroes are single copies: adding one twice still leaves a count of 1.
        /// </summary>
        public static void AddHeroToInventory(string heroId, Dictionary<string, int> heroesInventory)
        {
            heroesInventory[heroId] = 1;
        }

        /// <summary>
        /// An entry with count 0 still counts as owned here.
        /// </summary>
        public static bool HasHero(string heroId, Dictionary<string, int> heroesInventory)
        {
            return heroesInventory.ContainsKey(heroId);
        }

        /// <summary>
        /// Gets the amount of a specific card owned by the player. The player may own none or have an entry with 0 of this card.
        /// </summary>
        /// <param name="cardGuid">The card's unique ID.</param>
        /// <param name="cardsInventory">Dictionary of card IDs to count</param>
        /// <returns>The amount of the specific card owned by the player.</returns>
        public static int GetCardInventoryCount(int cardGuid, Dictionary<int, int> cardsInventory)
        {
            return !cardsInventory.ContainsKey(cardGuid) ? 0 : cardsInventory[cardGuid];
        }

        /// <summary>
        /// Gets the amount of a specific hero owned by the player.
        /// </summary>
        /// <param name="heroId">The hero's ID.</param>
        /// <param name="heroesInventory">Dictionary of hero IDs to count</param>
        /// <returns>The amount of the specific hero owned by the player, or 0 if there is no entry.</returns>
        public static int GetHeroInventoryCount(string heroId, Dictionary<string, int> heroesInventory)
        {
            return !heroesInventory.ContainsKey(heroId) ? 0 : heroesInventory[heroId];
        }

        /// <summary>
        /// Checks if the player has at least the given amount of that card.
        /// </summary>
        /// <param name="cardGuid">The card's unique ID.</param>
        /// <param name="desiredAmount">The amount of this card to check for in the player inventory.</param>
        /// <param name="cardsInventory">Dictionary of card IDs to count</param>
        /// <returns>If true the player inventory has at least the given amount of that card, otherwise the card either doesn't exist or the given amount is not in the player inventory.</returns>
        public static bool HasAtLeastOfCard(int cardGuid, int desiredAmount, Dictionary<int, int> cardsInventory)
        {
            // Rejects zero or negative amounts, since any inventory would trivially satisfy them.
            if(desiredAmount <= 0)
            {
                throw new InvalidOperationException("Desired amount must be positive.");
            }

            if(cardsInventory.ContainsKey(cardGuid))
            {
                return cardsInventory[cardGuid] >= desiredAmount;
            }

            return false;
        }
    }
}
