/*
 * Keeps a most-recent-first list of (hero id, deck id) pairs for each faction in the local data
 * store, and resolves those deck ids to decks through the deck provider. SaveRecentDeck moves a
 * pair to the front, or inserts it there, and then persists. The readers look up the faction's
 * list and return an empty string, an empty list or zero when the faction has no list yet. Every
 * public method reads the same RecentDeckLists dictionary from LocalDataProvider.GetLocalData(),
 * so that dictionary is the shared state. Both injected properties must be set before any call.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.LocalDataStore;

namespace BravoNor.Decks
{
    public class RecentDeckHelper
    {
        [Inject]

        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]

        public LocalDataProvider LocalDataProvider { private get; set; }

        /// <summary>
        /// Index 0 is the deck saved most recently, because SaveRecentDeck always inserts at the
        /// front.
        /// </summary>
        public PlayerDeck GetRecentDeck(FactionType factionType)
        {
            return GetRecentNthDeck(factionType, 0);
        }

        public PlayerDeck GetRecentNthDeck(FactionType factionType, int n)
        {
            // An out-of-range n, or a faction with no list, gives String.Empty, which is still
            // passed to FindDeckById; what comes back then is up to the provider.
            String recentDeckId = GetRecentDeckId(factionType, n);
            return PlayerDeckProvider.FindDeckById(recentDeckId);
        }

        public void SaveRecentDeck(FactionType factionType, String heroId, String deckId)
        {
            Dictionary<FactionType, List<KeyValuePair<String, String>>> recentDeckLists = LocalDataProvider.GetLocalData().RecentDeckLists;

            // The faction's list is created the first time a deck is saved for that faction.
            if (!recentDeckLists.ContainsKey(factionType))
            {
                recentDeckLists.Add(factionType, new List<KeyValuePair<String, String>>());
            }

            List<KeyValuePair<String, String>> deckConfigs = recentDeckLists[factionType];
            KeyValuePair<String, String> configToSave = new KeyValuePair<String, String>(heroId, deckId);

            int index;
            // A match needs both the hero id and the deck id to be equal, so the same deck saved
            // with another hero becomes a separate entry.
            if (ContainsDeck(deckConfigs, configToSave, out index))
            {
                // Removing the old entry before inserting keeps each pair in the list at most
                // once; for example, saving B into [A, B, C] gives [B, A, C].
                deckConfigs.RemoveAt(index);
            }

            deckConfigs.Insert(0, configToSave);

            // The list was changed in place inside the local data object, so persisting that
            // object stores the new order.
            LocalDataProvider.PersistLocalData();
        }

        /// <summary>
        /// Maps each resolved deck to its position in GetFactionPlayerDeckList, where 0 is the most
        /// recent. The recency order is carried by the int value, not by the dictionary's
        /// enumeration order. Positions count only the decks that resolved, not the raw stored
        /// entries.
        /// </summary>
        public IDictionary<PlayerDeck, int> GetSortedFactionPlayerDeckMap(FactionType factionType)
        {
            Dictionary<PlayerDeck, int> deckIndexMap = new Dictionary<PlayerDeck, int>();

            IList<PlayerDeck> factionPlayerDeckList = GetFactionPlayerDeckList( factionType);

            for ( int i = 0; i < factionPlayerDeckList.Count; ++i )
            {
                PlayerDeck playerDeck = factionPlayerDeckList[i];
                if ( deckIndexMap.ContainsKey(playerDeck ) )
                {
                    if ( deckIndexMap[playerDeck] > i )
                    {
                        deckIndexMap[playerDeck] = i;
                    }
                }
                else
                {
                    deckIndexMap.Add( playerDeck, i );
                }
            }

            return deckIndexMap;
        }

        public IList<PlayerDeck> GetFactionPlayerDeckList(FactionType factionType)
        {
            Dictionary<FactionType, List<KeyValuePair<String, String>>> recentDeckLists = LocalDataProvider.GetLocalData().RecentDeckLists;
            if (!recentDeckLists.ContainsKey(factionType))
            {
                return new List<PlayerDeck>();
            }

            List<PlayerDeck> factionDecksToReturn = new List<PlayerDeck>();
            List<KeyValuePair<String, String>> deckConfigs = recentDeckLists[factionType];

            // Walks the stored list in recency order, so the returned list keeps newest-first
            // order.
            for (int i = 0; i < deckConfigs.Count; ++i)
            {
                KeyValuePair<String, String> deckConfig = deckConfigs[i];
                PlayerDeck playerDeck = PlayerDeckProvider.FindDeckById(deckConfig.Value);
                // Entries whose deck id no longer resolves to a deck are skipped. For example,
                // with stored [X, gone, Y] the result is [X, Y], and Y gets index 1 rather than 2.
                if (playerDeck == null)
                {
                    continue;
                }

                factionDecksToReturn.Add(playerDeck);
            }

            return factionDecksToReturn;
        }
        
        /// <summary>
        /// Linear search that compares both strings of each pair. When nothing matches, index stays
        /// 0, so index is only meaningful when the method returns true.
        /// </summary>
        private bool ContainsDeck(List<KeyValuePair<String, String>> factionDecks, KeyValuePair<String, String> deckConfig, out int index)
        {
            bool contains = false;
            index = 0;
            for (int i = 0; i < factionDecks.Count; i++)
            {
                KeyValuePair<String, String> savedConfig = factionDecks[i];
                if (savedConfig.Key == deckConfig.Key && savedConfig.Value == deckConfig.Value)
                {
                    contains = true;
                    index = i;
                    break;
                }
            }
            return contains;
        }

        private String GetRecentDeckId(FactionType factionType, int n)
        {
            Dictionary<FactionType, List<KeyValuePair<String, String>>> recentDeckLists = LocalDataProvider.GetLocalData().RecentDeckLists;
            if (!recentDeckLists.ContainsKey(factionType))
            {
                return String.Empty;
            }

            List<KeyValuePair<String, String>> factionDecks = recentDeckLists[factionType];
            // The range check covers both negative n and n past the end, and returns String.Empty
            // instead of throwing.
            return n >= 0 && n < factionDecks.Count ? factionDecks[n].Value : String.Empty;

        }

        /// <summary>
        /// Counts stored entries, including ones whose deck no longer resolves, so the result can
        /// be larger than the count from GetFactionPlayerDeckList.
        /// </summary>
        public int GetRecentDeckCount(FactionType factionType)
        {
            Dictionary<FactionType, List<KeyValuePair<String, String>>> recentDeckLists = LocalDataProvider.GetLocalData().RecentDeckLists;
            if (!recentDeckLists.ContainsKey(factionType))
            {
                return 0;
            }

            List<KeyValuePair<String, String>> factionDecks = recentDeckLists[factionType];
            return factionDecks.Count;
        }
    }


}
