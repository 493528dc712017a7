/*
 * A player's match setup: ids, deck, hero, faction, name and flags. It has value equality over its
 * identity fields and a readable ToString.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Engine.Dtos
{
    public class PlayerSelectionData
    {
        public string PlayerId;
        public string DeckId;
        public string DeckName;
        public string HeroId;
        public string HeroAssetId;
        public const string MainDeckKey = "main";
        public const string SuperDeckKey = "super";
        public Dictionary<string, Dictionary<int, int>> Deck { get; set; }
        public FactionType Faction;
        public string PlayerName;
        public bool CanMulligan = false;
        public double TrackingSamplingKey;
        public bool IsTracked;

        public override string ToString()
        {
            // Deck, TrackingSamplingKey and IsTracked are left out of the text.
            return string.Format("PlayerSelectionData[PlayerId = {0}, DeckId= {1}, DeckName= {2}, HeroId = {3}, HeroAssetId = {4}, Faction = {5}, CanMulligan = {6}, PlayerName = {7}]", PlayerId, DeckId, DeckName, HeroId, HeroAssetId, Faction, CanMulligan, PlayerName);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            PlayerSelectionData p = obj as PlayerSelectionData;
            // Casting to object forces a reference comparison with null.
            if ((object)p == null)
            {
                return false;
            }
            return AreFieldsEqual(p);
        }

        /// <summary>
        /// Compares eight fields with ==, which compares strings by text. Deck, TrackingSamplingKey
        /// and IsTracked do not count, so two selections with different decks can still be equal.
        /// </summary>
        private bool AreFieldsEqual(PlayerSelectionData that)
        {
            return this.PlayerId == that.PlayerId
                && this.DeckId == that.DeckId
                && this.DeckName == that.DeckName
                && this.HeroId == that.HeroId
                && this.Faction == that.Faction
                && this.HeroAssetId == that.HeroAssetId
                && this.CanMulligan == that.CanMulligan
                && this.PlayerName == that.PlayerName;
        }

        /// <summary>
        /// Typed overload with the same rule, used when the argument is statically a
        /// PlayerSelectionData.
        /// </summary>
        public bool Equals(PlayerSelectionData p)
        {
            if ((object)p == null)
            {
                return false;
            }
            return AreFieldsEqual(p);
        }

        public override int GetHashCode()
        {
            throw new System.NotImplementedException("I can't hash.");
        }
    }
}
