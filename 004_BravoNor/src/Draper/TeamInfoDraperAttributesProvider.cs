/*
 * Builds Draper attributes that describe the player's collection from the local inventory. It adds
 * the hero count, per-card counts for rarities R3 and R4, per-color card totals, and a flag for
 * each owned hero. BuildAttributes fills one dictionary in a fixed order. Each helper fetches the
 * inventory again and walks either its Cards map, looking up CardData for each card id, or its
 * Heroes map.
 */
using System.Collections.Generic;
using BravoNor;
using BravoNor.Engine.Components;
using BravoNor.Inventory;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.Draper
{
    public class TeamInfoDraperAttributesProvider : DraperAttributesProviderInterface
    {
        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        public virtual Dictionary<string, string> GetAttributes()
        {
            return BuildAttributes();
        }

        /// <summary>
        /// Counts every entry in Heroes, including any with zero quantity or an empty id. The
        /// per-hero flags added later skip those entries.
        /// </summary>
        private string GetTotalHeroesOwned()
        {
            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            return playerInventory.Heroes.Count.ToString();
        }

        private Dictionary<string, string> BuildAttributes()
        {
            Dictionary<string, string> attributesDictionary = new Dictionary<string, string>();
            attributesDictionary.Add("TotHeroesOwned", GetTotalHeroesOwned());

            // Each card has a single rarity value, so it matches at most one of the two passes and
            // gets at most one "_count" key.
            AddR3Attributes(attributesDictionary);
            AddR4Attributes(attributesDictionary);
            AddCardColorAttributes(attributesDictionary);
            AddListOfHeroesOwnedAttributes(attributesDictionary);

            return attributesDictionary;
        }

        private void AddR3Attributes(Dictionary<string, string> attributesDictionary)
        {
            AddRarityAttributes(attributesDictionary, RarityValue.R3);
        }

        private void AddR4Attributes(Dictionary<string, string> attributesDictionary)
        {
            AddRarityAttributes(attributesDictionary, RarityValue.R4);
        }

        /// <summary>
        /// Cards maps card id to quantity. Only cards whose rarity, cast to RarityValue, equals the
        /// requested value are written. For example, card 1042 held three times gives "1042_count"
        /// = "3".
        /// </summary>
        private void AddRarityAttributes(Dictionary<string, string> attributesDictionary, RarityValue rarityValue)
        {
            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            foreach (KeyValuePair<int, int> cardCount in playerInventory.Cards)
            {
                int cardId = cardCount.Key;
                CardData cardData = CardDataProvider.GetCardData(cardId);
                if ((RarityValue) cardData.Rarity == rarityValue)
                {
                    string cardIdString = cardId + "_count";
                    string quantityString = cardCount.Value.ToString();
                    attributesDictionary.Add(cardIdString, quantityString);
                }
            }
        }

        /// <summary>
        /// Sums quantities per card color, then adds one "CountOfClass" key per color, named after
        /// the enum value. For example, two cards of one color held 2 and 3 times give 5.
        /// </summary>
        private void AddCardColorAttributes(Dictionary<string, string> attributesDictionary)
        {
            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            Dictionary<CardColor, int> colorCounts = new Dictionary<CardColor, int>();
            foreach (KeyValuePair<int, int> cardCount in playerInventory.Cards)
            {
                CardData cardData = CardDataProvider.GetCardData(cardCount.Key);
                CardColor color = cardData.Color;
                // Cards whose color is the enum's zero value are left out of the color totals.
                if (color != 0)
                {
                    if (!colorCounts.ContainsKey(color))
                    {
                        colorCounts.Add(color, 0);
                    }
                    colorCounts[color] = colorCounts[color] + cardCount.Value;
                }
            }
            foreach (KeyValuePair<CardColor, int> colorCount in colorCounts)
            {
                attributesDictionary.Add("CountOfClass" + colorCount.Key, colorCount.Value.ToString());
            }
        }

        private void AddListOfHeroesOwnedAttributes(Dictionary<string, string> attributesDictionary)
        {
            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            foreach (string heroId in playerInventory.Heroes.Keys)
            {
                // Only non-empty hero ids with a positive quantity get a "Hero{id}owned" = "True"
                // entry.
                if (!string.IsNullOrEmpty(heroId) && playerInventory.Heroes[heroId] > 0)
                {
                    attributesDictionary.Add(string.Format("Hero{0}owned", heroId), true.ToString());
                }
            }
        }
    }
}
