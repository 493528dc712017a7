/*
 * Wraps another deck service, the one injected under the INTERNAL_LOAD_SERVICE name. GetDeck loads
 * a deck through it and removes every card whose data is not Usable from both the main deck and
 * the superpower override list. It then pads only the main deck back up to MINIMUM_DECK_SIZE with
 * random copies of the cards that are left.
 */
using System.Collections.Generic;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class StripRefillDeckDataService : DeckDataService
    {
        public const string INTERNAL_LOAD_SERVICE = "FileLoaderServiceForScriptRefillDeckDataService";
        public const string DECK_DATA_PATH = "/Decks/";
        public const int MINIMUM_DECK_SIZE = 20;
        
        private readonly MtRandom Rng = new MtRandom();

        [Inject(INTERNAL_LOAD_SERVICE)]
        public DeckDataService FileLoadDeckDataService { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        public DeckData GetDeck(string deckId)
        {
            DeckData deck = FileLoadDeckDataService.GetDeck(deckId);
            Strip(deck.MainDeckCardIds);
            Refill(deck.MainDeckCardIds);
            Strip(deck.SuperpowerOverrideCardIds);

            return deck;
        }

        private void Strip(List<int> cardList)
        {
            // Walks from the end so that RemoveAt never shifts an index that is still to be
            // visited.
            for (int i = cardList.Count - 1; i >= 0; --i)
            {
                int cardId = cardList[i];
                CardData card = CardDataProvider.GetCardData(cardId);
                if (!card.Usable)
                {
                    cardList.RemoveAt(i);
                }
            }
        }

        private void Refill(List<int> cardList)
        {
            // An empty list has nothing to copy from, so a deck with no usable cards stays empty
            // rather than being refilled.
            if (cardList.Count == 0)
            {
                return;
            }

            // Copies are picked from the growing list, so an added copy can be picked again; for
            // example, 15 usable cards gain 5 entries and 25 gain none.
            while (cardList.Count < MINIMUM_DECK_SIZE)
            {
                int ranIndex = Rng.Next(cardList.Count);
                cardList.Add(cardList[ranIndex]);
            }

        }
    }
}
