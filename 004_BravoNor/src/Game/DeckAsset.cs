/*
 * A deck data asset that expands into DeckData. Each card entry adds its GUID once per copy to
 * either the main deck list or the superpower override list. The asset's JSON form is that
 * DeckData.
 */
using UnityEngine;
using BravoNor.Common;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Core.Utilities;

namespace BravoNor.Game {
    /// <summary>
    /// A data asset for deck configuration.
    /// </summary>
    public class DeckAsset : ScriptableObject, JsonEnabledAssetProcessor, DeckDataConverter {

        public FactionType Faction;
        public CardEntryGroup Cards = new CardEntryGroup();
        public CardEntryGroup SuperpowerOverrides = new CardEntryGroup();

        public DeckData ToDeckData() {
            var deckData = new DeckData();
            AddCardsToList(Cards.CardEntries, deckData.MainDeckCardIds);
            AddCardsToList(SuperpowerOverrides.CardEntries, deckData.SuperpowerOverrideCardIds);
            return deckData;
        }

        private void AddCardsToList(IEnumerable<CardEntry> cardEntries, ICollection<int> cardIdList) {
            foreach(var entry in cardEntries) {
                // Example: an entry with NumCopies 3 adds its CardGuid three times; zero or
                // negative copies add nothing.
                for(int i = 0;i < entry.NumCopies;i++) {
                    cardIdList.Add(entry.CardGuid);
                }
            }
        }

        public object ToJsonObject() {
            return this.ToDeckData();
        }
    }
}
