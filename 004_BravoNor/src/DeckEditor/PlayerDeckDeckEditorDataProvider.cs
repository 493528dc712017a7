/*
 * Fills the card-count holder from a saved player deck found by DeckId, and saves over or deletes
 * that deck. When filling, each card's deck copies are cut to what the local inventory owns. The
 * remaining owned copies are then offered, or the card is listed as unowned when none are owned.
 */
using System.Collections.Generic;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Inventory;

namespace BravoNor.DeckEditor
{
    public class PlayerDeckDeckEditorDataProvider : CardScreenDataProvider
    {
        [Inject] public PlayerDeckProvider PlayerDeckProvider { private get; set; }
        [Inject] public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }
        [Inject] public CardDataProvider CardDataProvider { private get; set; }
        [Inject] public HeroDataService HeroDataService { private get; set; }
        [Inject] public RecentDeckHelper RecentDeckHelper { private get; set; }

        public string DeckId;

        /// <summary>
        /// When not null, this list replaces the saved deck's cards only while filling the holder;
        /// GetDeckName and SaveOverDeck still use the stored deck.
        /// </summary>
        public List<int> OverrideDeckContentsWhenFillingHolder;
        public void SetDeckContentsOverride(List<int> overrideDeck)
        {
	        OverrideDeckContentsWhenFillingHolder = overrideDeck;
        }
        
        public void AddCardsToHolder(CardScreenCardCountHolder holder)
        {
	        var deck = PlayerDeckProvider.FindDeckById(DeckId);
	        var heroConfig = HeroDataService.GetHero(deck.HeroId);
	        
	        for (var j = 0; j < heroConfig.SuperpowerCardIds.Count; j++)
	        {
		        holder.AddCard(heroConfig.SuperpowerCardIds[j], CardLocation.Superpower, 1);
	        }

	        var deckToUse = OverrideDeckContentsWhenFillingHolder ?? deck.Cards;
	        for (var i = 0; i < deckToUse.Count; i++)
	        {
		        var cardGuid = deckToUse[i];
		        
		        // Each list entry adds one copy, so a card listed twice gets two Deck copies.
		        holder.AddCard(cardGuid, CardLocation.Deck, 1);
	        }
	        
			var playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
			
			var cards = new List<int>();
	        CardDataProvider.GetAllCardIds(cards);
			for (var i = 0; i < cards.Count; i++)
	        {
				var cardGuid = cards[i];
				var cardData = CardDataProvider.GetCardData(cardGuid);
				var ownedCardCount = playerInventory.Cards.ContainsKey(cardGuid) ? playerInventory.Cards[cardGuid] : 0;

				var numCopiesInDeck = holder.GetCardCount(cardGuid, CardLocation.Deck);
				// Trimming runs before the hero check, so disallowed cards are cut too. Example:
				// owned 2 with 3 in Deck removes one copy, leaving 2.
				while (numCopiesInDeck > ownedCardCount)
				{
					holder.RemoveCard(cardGuid, CardLocation.Deck);
					numCopiesInDeck--;
				}
				
				if (!DeckEditorUtils.IsCardAllowedInMainDeck(heroConfig, cardData))
				{
					continue;
				}

				// Example: owned 3 with 2 in Deck offers 1 under Owned; owned 2 with 2 in Deck
				// adds it under Owned with 0; owned 0 lists it once as unowned.
				var numCopiesToOffer = ownedCardCount - numCopiesInDeck;
				if (ownedCardCount == 0)
	            {
					holder.AddCard(cardGuid, CardLocation.Unowned, 1);
	            }
	            else
	            {
		            holder.AddCard(cardGuid, CardLocation.Owned, numCopiesToOffer);
	            }
	        }
        }

		public string GetDeckName()
        {
			var deck = PlayerDeckProvider.FindDeckById(DeckId);
            return deck.Name;
		}

        public void SaveOverDeck(IEnumerable<int> cards)
        {
	        var deck = PlayerDeckProvider.FindDeckById(DeckId);
	        deck.Cards.Clear();
	        deck.Cards.AddRange(cards);
	        
	        // The deck is marked and persisted, and only then recorded as the recent deck for its
	        // hero's faction.
	        PlayerDeckProvider.MarkDeckAsModified(DeckId);
	        PlayerDeckProvider.PersistChanges();

	        var faction = HeroDataService.GetHero(deck.HeroId).Faction;
	        RecentDeckHelper.SaveRecentDeck(faction, deck.HeroId, DeckId);
        }

        public void DeleteDeck()
        {
	        PlayerDeckProvider.DeleteDeck(DeckId);
	        PlayerDeckProvider.PersistChanges();
        }

        public int GetRequiredDeckSize()
        {
            return 40;
        }
    }
}
