/*
 * Stores card counts per location as a map from location to a map of card id to count, for
 * Superpower, Deck, Owned and Unowned. Clear resets all four maps, and a data provider then fills
 * them through AddCard. Readers query per-card counts, totals, distinct ids or the live map, and
 * ToDeckData turns the Deck map into a deck list.
 */
using BravoNor.Core.Utilities;
using BravoNor.Decks;
using BravoNor.Engine.Data;
using System.Collections.Generic;

namespace BravoNor.DeckEditor
{
    public class CardScreenCardCountHolder
    {
        [Inject] public PlayerDeckProvider PlayerDeckProvider { private get; set; }
        
        /// <summary>
        /// Only the four locations set in Clear exist as keys. Using any other location in the
        /// methods below throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<CardLocation,Dictionary<int,int>> CardIdsAndCounts = new Dictionary<CardLocation, Dictionary<int, int>>();

        public CardScreenCardCountHolder()
        {
            this.Clear();
        }

        /// <summary>
        /// Replaces the maps with new ones, so maps handed out earlier by GetCardCounts no longer
        /// reflect the holder.
        /// </summary>
        public void Clear()
        {
            this.CardIdsAndCounts[CardLocation.Superpower] = new Dictionary<int, int>();
            this.CardIdsAndCounts[CardLocation.Deck] = new Dictionary<int, int>();
            this.CardIdsAndCounts[CardLocation.Owned] = new Dictionary<int, int>();
            this.CardIdsAndCounts[CardLocation.Unowned] = new Dictionary<int, int>();
        }

        /// <summary>
        /// The hero id is not read here. The provider adds cards to the freshly cleared maps.
        /// </summary>
        public void BuildFromDeckDataProvider(string heroId, CardScreenDataProvider dataProvider)
        {
            this.Clear();
            dataProvider.AddCardsToHolder(this);
        }

        /// <summary>
        /// Adds one id per copy. For example, Deck {12:2, 7:1} gives ids 12, 12, 7, and counts of
        /// zero or less add nothing.
        /// </summary>
        public DeckData ToDeckData()
        {
            DeckData result = new DeckData();
            foreach (KeyValuePair<int,int> kvp in this.CardIdsAndCounts[CardLocation.Deck])
            {
                int cardId = kvp.Key;
                int cardCount = kvp.Value;
                for (int i = 0; i < cardCount; i++)
                {
                    result.MainDeckCardIds.Add(cardId);
                }
            }
            return result;
        }

        private PlayerDeck FindDeckList(string deckId)
        {
            return this.PlayerDeckProvider.FindDeckById(deckId);
        }

        public void AddCard(int cardId, CardLocation location, int count = 1)
        {
            Dictionary<int, int> card = this.CardIdsAndCounts[location];
            if (card.ContainsKey(cardId))
            {
                card[cardId] += count;
            }
            else
            {
                card[cardId] = count;
            }
        }

        /// <summary>
        /// Changes only existing entries, and an entry at zero stays, so its id still appears in
        /// GetCardTypes and GetAllCardTypes.
        /// </summary>
        public void RemoveCard(int cardId, CardLocation location)
        {
            Dictionary<int, int> card = this.CardIdsAndCounts[location];
            if (card.ContainsKey(cardId))
            {
                --card[cardId];
            }
        }

        public int GetCardCount(int cardId, CardLocation location)
        {
            Dictionary<int, int> card = this.CardIdsAndCounts[location];
            return card.ContainsKey(cardId) ? card[cardId] : 0;
        }

        /// <summary>
        /// Sums all counts. For example, {12:2, 7:1} gives 3.
        /// </summary>
        public int GetCardCount(CardLocation location)
        {
            Dictionary<int, int> card = this.CardIdsAndCounts[location];
            int total = 0;
            foreach (int count in card.Values)
            {
                total += count;
            }
            return total;
        }

        /// <summary>
        /// Counts only ids above zero. For example, {12:2, 7:0} gives 1.
        /// </summary>
        public int GetCardTypeCount(CardLocation location)
        {
            Dictionary<int, int> card = this.CardIdsAndCounts[location];
            int total = 0;
            foreach (int count in card.Values)
            {
                if (count > 0)
                {
                    total += 1;
                }
            }
            return total;
        }

        /// <summary>
        /// Unions the ids of all four maps, including ids counted zero.
        /// </summary>
        public HashSet<int> GetAllCardTypes()
        {
            HashSet<int> result = new HashSet<int>();
            foreach (Dictionary<int, int> counts in this.CardIdsAndCounts.Values)
            {
                result.UnionWith(counts.Keys);
            }
            return result;
        }

        public HashSet<int> GetCardTypes(CardLocation location)
        {
            HashSet<int> result = new HashSet<int>();
            result.UnionWith(this.CardIdsAndCounts[location].Keys);
            return result;
        }

        /// <summary>
        /// Returns the stored map itself, so changes made through it alter the holder.
        /// </summary>
        public Dictionary<int,int> GetCardCounts(CardLocation location)
        {
            return this.CardIdsAndCounts[location];
        }
    }
}
