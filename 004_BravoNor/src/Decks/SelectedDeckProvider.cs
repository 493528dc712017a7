/*
 * Chooses decks for a faction and judges whether a deck is playable. Recent decks come from
 * RecentDeckHelper. The fallback is the first valid deck in the order PlayerDeckProvider lists the
 * faction's ids. A deck is valid when it is converted to DeckData by DeckListConverter and then
 * judged Valid by DeckEditorDeckValidator against the local player's inventory. GetValidCardCount
 * uses the same converter and inventory, but counts what the validator's sanitizer keeps.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Game;
using BravoNor.Inventory;

namespace BravoNor.Decks
{
    public class SelectedDeckProvider
    {
        [Inject]
        public PlayerDeckProvider PlayerDeckProvider { private get; set; }

        [Inject]
        public DeckListConverter DeckListConverter { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        [Inject]
        public DeckEditorDeckValidator DeckValidator { private get; set; }

        [Inject]
        public RecentDeckHelper RecentDeckHelper { private get; set; }

        /// <summary>
        /// The most recent deck is returned without a validity check. The valid-deck fallback is
        /// used only when that deck doesn't resolve.
        /// </summary>
        public PlayerDeck GetMostRecentDeck(FactionType faction)
        {
            PlayerDeck result = RecentDeckHelper.GetRecentDeck( faction );
            if (result != null)
            {
                return result;
            }

            return GetAnyValidDeck(faction);
        }

        /// <summary>
        /// Walks the recent list newest first and returns the first valid deck. Entries that don't
        /// resolve fail IsValidDeck and are skipped. For example, recent [deleted X, invalid Y,
        /// valid Z] returns Z. With no valid recent deck, it falls back to any valid deck of the
        /// faction.
        /// </summary>
        public PlayerDeck GetMostRecentValidDeck(FactionType faction)
        {
            int deckCount = RecentDeckHelper.GetRecentDeckCount( faction );
            for (int i = 0; i < deckCount; i++)
            {
                PlayerDeck deck = RecentDeckHelper.GetRecentNthDeck( faction, i );
                if (IsValidDeck(deck))
                {
                    return deck;
                }
            }

            return GetAnyValidDeck(faction);
        }

        /// <summary>
        /// Returns the first valid deck in the provider's id order, or null when the faction has no
        /// ids or none of them is valid.
        /// </summary>
        private PlayerDeck GetAnyValidDeck(FactionType faction)
        {
            List<String> factionDeckIds = PlayerDeckProvider.GetDeckIdsForFaction(faction);
            
            if (factionDeckIds.Count>0)
            {
                for (int i = 0; i < factionDeckIds.Count; ++i)
                {
                    String deckId = factionDeckIds[i];
                    PlayerDeck deck = PlayerDeckProvider.FindDeckById(deckId);

                    if ( IsValidDeck( deck ) )
                    {
                        return deck;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// A null or empty id is rejected before any lookup.
        /// </summary>
        public bool IsValidDeck(String deckId)
        {
            if (String.IsNullOrEmpty(deckId))
            {
                return false;
            }
            PlayerDeck deck = PlayerDeckProvider.FindDeckById(deckId);
            return IsValidDeck( deck );
        }

        public bool IsValidDeck(PlayerDeck deck)
        {
            // Conversion is skipped for a null deck, and the private overload then returns false.
            DeckData deckData = deck != null ? DeckListConverter.ConvertToDeckData(deck) : null;
            return IsValidDeck( deck, deckData );
        }

        /// <summary>
        /// Counts the card ids that DeckValidator.SanitizeDeckList returns for the deck's hero and
        /// the local inventory. A null deck counts as 0.
        /// </summary>
        public int GetValidCardCount(PlayerDeck deck)
        {
            if (deck == null)
            {
                return 0;
            }

            DeckData deckData = DeckListConverter.ConvertToDeckData(deck);

            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            List<int> cards = DeckValidator.SanitizeDeckList(deck.HeroId, deckData, playerInventory);

            return cards.Count;
        }
        
        private bool IsValidDeck(PlayerDeck deck, DeckData deckData)
        {
            if ( deck == null )
            {
                return false;
            }

            PlayerInventory playerInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            // Only DeckValidity.Valid counts; any other result from the validator makes the deck
            // invalid.
            DeckEditorDeckValidator.DeckValidity deckValidality = DeckValidator.GetValidityOfDeck(deck.HeroId, deckData, 40, playerInventory);

            return deckValidality == DeckEditorDeckValidator.DeckValidity.Valid;
        }
    }

}
