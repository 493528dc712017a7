/*
 * Fills a card-count holder from a DeckEditorFtueScript rather than a saved deck. It adds the
 * hero's superpowers, then the script's starting deck, then its booster cards. When
 * ShowUnownedCards is set, it also lists as unowned every other card the hero may use that is
 * still absent from Deck and Owned. Script must be assigned before the holder fill or the deck
 * size is requested, since both read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Game;

namespace BravoNor.DeckEditor.Ftue
{
    public class FtueDeckEditorDataProvider : CardScreenDataProvider
    {
        [Inject] public CardDataProvider CardDataProvider { private get; set; }
        [Inject] public HeroDataService HeroDataService { private get; set; }

        public DeckEditorFtueScript Script;
        public string DeckName;

        public void AddCardsToHolder(CardScreenCardCountHolder holder)
        {
            var heroConfig = HeroDataService.GetHero(Script.HeroId);
            
            for (var j = 0; j < heroConfig.SuperpowerCardIds.Count; j++)
            {
                holder.AddCard(heroConfig.SuperpowerCardIds[j], CardLocation.Superpower, 1);
            }
            
            for (var i = 0; i < Script.CardsInDeck.CardEntries.Count; i++)
            {
                var cardEntry = Script.CardsInDeck.CardEntries[i];
                var cardGuid = cardEntry.CardGuid;
                holder.AddCard(cardGuid, CardLocation.Deck, cardEntry.NumCopies);
                // Deck cards are also added under Owned with a count of zero; their copies stay in
                // Deck only.
                holder.AddCard(cardGuid, CardLocation.Owned, 0);
            }

            var newCards = GetCardsFromBoosterPacks();
            
            for (var i = 0; i < newCards.Count; i++)
            {
                var cardGuid = newCards[i];
                holder.AddCard(cardGuid, CardLocation.Owned, 1);
            }

            if (Script.ShowUnownedCards)
            {
                var potentialCards = new List<int>();
                CardDataProvider.GetAllCardIds(potentialCards);
                for (var i = 0; i < potentialCards.Count; i++)
                {
                    var cardGuid = potentialCards[i];
	                var cardData = CardDataProvider.GetCardData(cardGuid);

	                if (!DeckEditorUtils.IsCardAllowedInMainDeck(heroConfig, cardData))
	                {
		                continue;
	                }
	                
                    // This pass must come last, as it reads the counts the earlier loops left: a
                    // card with 2 in Deck sums to 2 and is skipped, while a card in neither sums
                    // to 0 and is added once as unowned.
                    var ownedCardCount = holder.GetCardCount(cardGuid, CardLocation.Owned) +
                                                holder.GetCardCount(cardGuid, CardLocation.Deck);
	                var hasCard = ownedCardCount > 0;
					
					if (!hasCard)
	                {
						holder.AddCard(cardGuid, CardLocation.Unowned, 1);
	                }

                }
            }
        }

        public string GetDeckName()
        {
            return DeckName;
        }

        public int GetRequiredDeckSize()
        {
            var numberOfCardInDeck = Script.CardsInDeck.GetNumCards();
            var numberOfNewlyuAddedCards = Script.CardsToAdd.GetNumCards();
			// Example: 30 deck cards plus 15 to add gives 45, capped at 40; 20 plus 10 gives 30.
			return Math.Min(40, numberOfCardInDeck + numberOfNewlyuAddedCards);
        }

        public void SaveOverDeck(IEnumerable<int> cards)
        {
        }

        public void DeleteDeck()
        {
        }
		
		private List<int> GetCardsFromBoosterPacks()
        {
            // Expands CardsToAdd into one id per copy in entry order, so an entry with NumCopies 3
            // appears three times and later gets three single-copy AddCard calls.
            var cardGuids = new List<int>();
            
            for (var i = 0; i < Script.CardsToAdd.CardEntries.Count; i++)
            {
                var cardEntry = Script.CardsToAdd.CardEntries[i];
	            var cardGuid = cardEntry.CardGuid;

	            for (var j = 0; j < cardEntry.NumCopies; j++)
	            {
		            cardGuids.Add(cardGuid);
	            }
            }
			
			return cardGuids;
		}
    }
}
