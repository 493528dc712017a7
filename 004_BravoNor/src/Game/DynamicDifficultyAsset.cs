/*
 * Asset holding dynamic difficulty entries. On conversion, every entry is stamped with the shared
 * plant and zombie replacement card guids and the AI Elo bonus, and the result is what JSON export
 * receives.
 */
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Common;
using BravoNor.Core.Services;

namespace BravoNor.Game
{
    public class DynamicDifficultyAsset : ScriptableObject, JsonEnabledAssetProcessor, DynamicDifficultyDataConverter
    {
        public CardEntry ZombieReplacementCard;

        public CardEntry PlantReplacementCard;

        public int AiEloBonus;

        public List<DynamicDifficultyConfig> Data;

        public List<DynamicDifficultyConfig> ToDynamicDifficultyConfig()
        {
            var ddaList = new List<DynamicDifficultyConfig>();
            ddaList.AddRange(Data);
            // Entries are changed in place, so repeated calls rewrite the same values.
            foreach (var dda in Data)
            {
                dda.PlantReplacementGuid = PlantReplacementCard.CardGuid;
                dda.ZombieReplacementGuid = ZombieReplacementCard.CardGuid;
                dda.AiEloBonus = AiEloBonus;
            }

            // Returns the asset's own Data list, so callers share its entries.
            return Data;
        }

        private void AddCardsToList(IEnumerable<CardEntry> cardEntries, ICollection<int> cardIdList)
        {
            foreach (var cardEntry in cardEntries)
            {
                for (var i = 0; i < cardEntry.NumCopies; i++)
                {
                    cardIdList.Add(cardEntry.CardGuid);
                }
            }
        }

        public object ToJsonObject()
        {
            return ToDynamicDifficultyConfig();
        }
    }
}
