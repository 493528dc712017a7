/*
 * Rebuilds the player's selected deck as per-card counts under the "main" and "super" keys of the
 * config's deck dictionary.
 */
using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Game;

namespace BravoNor
{
    public class PvpDeckProcessor : DeckProcessor
    {
        readonly GameConfig Config;
        readonly HeroDataService HeroDataService;

        public PvpDeckProcessor(GameConfig config, HeroDataService heroDataService)
        {
            Config = config;
            HeroDataService = heroDataService;
        }

        /// <summary>
        /// Both sections are cleared first, so the counts reflect only this call. Superpower cards
        /// come from the deck's override list when it has any entries, and otherwise from the
        /// selected hero's configuration.
        /// </summary>
        public void ProcessDeck(DeckData deckdata)
        {
            var deck = Config.PlayerSelectionData.Deck;
            SanitizeDeck(deck);
            IncrementCount("main", deckdata.MainDeckCardIds, deck);
            if (deckdata.SuperpowerOverrideCardIds.Count > 0)
            {
                IncrementCount("super", deckdata.SuperpowerOverrideCardIds, deck);
            }
            else
            {
                var heroId = Config.PlayerSelectionData.HeroId;
                var heroConfig = HeroDataService.GetHero(heroId);
                IncrementCount("super", heroConfig.SuperpowerCardIds, deck);
            }
        }

        private void SanitizeDeck(Dictionary<string, Dictionary<int, int>> deck)
        {
            deck["main"].Clear();
            deck["super"].Clear();
        }

        /// <summary>
        /// Counts how often each card id occurs; ids [7, 7, 12] under "main" give {7: 2, 12: 1}.
        /// The key is indexed directly, so it must already exist in the deck.
        /// </summary>
        private static void IncrementCount(string key, IEnumerable<int> bareCardList, Dictionary<string, Dictionary<int, int>> deck)
        {
            foreach (var cardId in bareCardList)
            {
                if (deck[key].ContainsKey(cardId))
                {
                    deck[key][cardId]++;
                }
                else
                {
                    deck[key][cardId] = 1;
                }
            }
        }
    }
}
