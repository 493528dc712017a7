/*
 * Serializable list of card entries, with helpers that set one faction on all entries and count
 * the cards.
 */
using System.Collections.Generic;
using System;
using BravoNor.Engine;

namespace BravoNor.Game
{
    [Serializable]
    public class CardEntryGroup
    {
        public List<CardEntry> CardEntries = new List<CardEntry>();

        public void SetFaction( FactionType faction )
        {
            foreach( CardEntry entry in CardEntries ) {
                entry.Faction = faction;
            }
        }

        /// <summary>
        /// Sums copies, not entries: entries with 2 and 3 copies give 5, and an empty list gives 0.
        /// </summary>
        public int GetNumCards()
        {
            int numCards = 0;

            foreach( CardEntry entry in CardEntries ) {
                numCards += entry.NumCopies;
            }
            return numCards;
        }
    }
}
