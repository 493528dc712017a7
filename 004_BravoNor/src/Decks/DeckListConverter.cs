/*
 * Turns deck lists into the shapes other code uses. A CustomDeckList becomes DeckData or a
 * PlayerDeck with power cards removed, while a PlayerDeck becomes DeckData with its cards copied
 * unchanged. Power cards are found by looking up each card id in CardDataProvider.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Core.Services;
using strange.extensions.injector.api;
using BravoNor.Identity;

namespace BravoNor.Decks
{
    public class DeckListConverter
    {
        public DeckListConverter()
        {
        }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        public DeckData ConvertToDeckData(CustomDeckList deckList)
        {
            DeckData deckData = new DeckData();
            deckData.DeckName = deckList.DeckName;
            
            deckData.MainDeckCardIds.AddRange(StripPowerCards(deckList.Cards));

            return deckData;
        }

        public DeckData ConvertToDeckData(PlayerDeck deck)
        {
            DeckData deckData = new DeckData();
            deckData.DeckName = deck.Name;
            
            deckData.MainDeckCardIds.AddRange(deck.Cards);

            return deckData;
        }

        public virtual PlayerDeck ConvertToPlayerDeck(CustomDeckList customDeckList, string heroId)
        {
            PlayerDeck playerDeck = new PlayerDeck();
            playerDeck.Name = customDeckList.DeckName;
            // The custom list's file name becomes the deck Id.
            playerDeck.Id = customDeckList.DeckFileName;
            playerDeck.Theme = customDeckList.ThemeName;
            playerDeck.HeroId = heroId;

            playerDeck.Cards.AddRange(StripPowerCards(customDeckList.Cards));

            // This records a change entry only when the provider already holds a deck with this
            // Id. The new PlayerDeck itself is not added to the collection here.
            this.PlayerDeckProvider.MarkDeckAsModified(playerDeck.Id);

            return playerDeck;
        }

        /// <summary>
        /// Keeps the order and duplicates of non-power cards. For example, [5, 9, 5] with 9 a power
        /// card gives [5, 5].
        /// </summary>
        private IEnumerable<int> StripPowerCards(IList<int> cardList)
        {
            var cardListWithoutPowers = new List<int>();
            for(int i = 0; i < cardList.Count; i++)
            {
                var cardId = cardList[i];
                CardData cardData = this.CardDataProvider.GetCardData(cardId);
                if( ! cardData.IsPower )
                {
                    cardListWithoutPowers.Add(cardId);
                }
            }

            return cardListWithoutPowers;
        }
    }
}
