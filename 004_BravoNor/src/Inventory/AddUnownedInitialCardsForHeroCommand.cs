/*
 * For the hero named by HeroId, grants the cards from the "New User Initial Cards" deck that match
 * each of the hero's colors, once per color. A color is skipped when its ReceivedCardPack tag is
 * already above zero. Otherwise matching cards are gathered and the tag is queued. Copies the
 * player already owns are subtracted. The rest go out through AddCardsToLocalPlayerInventorySignal
 * and are added to SeenCards. The queued tags are set next, and CardsAddedCallback finally
 * receives the resulting map, which may be empty.
 */
using System;
using System.Collections.Generic;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.LocalDataStore;

namespace BravoNor.Inventory
{
    public class AddUnownedInitialCardsForHeroCommand : TimedCommand
    {
        /// <summary>
        /// Loaded on first need by GetInitialCardsDeck, so no deck lookup happens when every color
        /// is skipped.
        /// </summary>
        private DeckData InitialCardsDeck;

        [Inject]
        public string HeroId { private get; set; }

        [Inject]
        public Action<Dictionary<int, int>> CardsAddedCallback { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public AddCardsToLocalPlayerInventorySignal AddCardsToLocalPlayerInventorySignal { private get; set; }

        [Inject]
        public UserService UserService { private get; set; }

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public DeckDataService DeckDataService { private get; set; }

        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        [Inject]
        public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

        protected override void OnExecute()
        {
            var hero = HeroDataService.GetHero(HeroId);
            var cardColors = CardColorUtils.GetColors(hero.Colors);

            var cardsToAdd = new Dictionary<int, int>();
            List<UserTag> tagsForUser = new List<UserTag>();
            for (int i = 0; i < cardColors.Count; ++i)
            {
                var cardColor = cardColors[i];
                var completionTag = GetCompletionTagForColor(cardColor);
                // GetTagValue throws UserServiceException when no user is loaded, which ends the
                // command before anything is granted.
                if (UserService.GetTagValue(completionTag) > 0)
                {
                    continue;
                }

                tagsForUser.Add(completionTag);

                var deck = GetInitialCardsDeck();
                // The deck is scanned once per unskipped color, adding 1 for each match. A card
                // listed twice gets 2. A card with two of the hero's colors, both unskipped, is
                // counted again on the second color's pass.
                for (int j = 0; j < deck.MainDeckCardIds.Count; ++j)
                {
                    int cardId = deck.MainDeckCardIds[j];
                    var card = CardDataProvider.GetCardData(cardId);
                    if (CardColorUtils.HasFlag(card.Color, cardColor))
                    {
                        PlayerInventoryUtility.AddCardToInventory(cardId, cardsToAdd, 1);
                    }
                }
            }

            // Owned copies are subtracted before dispatch, so only the missing copies are granted.
            StripAlreadyOwnedCards(cardsToAdd);

            if (cardsToAdd.Count > 0)
            {
                AddCardsToLocalPlayerInventorySignal.Dispatch(cardsToAdd);

                LocalData localData = LocalDataProvider.GetLocalData();
                foreach (var cardId in cardsToAdd.Keys)
                {
                    localData.SeenCards.Add(cardId);
                }
                LocalDataProvider.PersistLocalData();
            }

            // Tags are set after the dispatch whether or not any card survived stripping, so a
            // color whose cards were all owned still counts as received.
            for (int i = 0; i < tagsForUser.Count; ++i)
            {
                UserService.Tag(tagsForUser[i]);
            }

            CardsAddedCallback(cardsToAdd);
        }

        /// <summary>
        /// Example: wanting 2 copies while owning 1 leaves 1; owning 3 removes the entry. The keys
        /// are copied into a list first because entries are changed or removed during the loop,
        /// which would break enumeration of the dictionary itself.
        /// </summary>
        private void StripAlreadyOwnedCards(Dictionary<int, int> cardsToAdd)
        {
            var localInventory = PlayerInventoryHolder.GetLocalPlayerInventory();
            var cards = new List<int>();
            cards.AddRange(cardsToAdd.Keys);
            for (int i = 0; i < cards.Count; ++i)
            {
                var cardId = cards[i];
                int count = cardsToAdd[cardId];
                if (localInventory.Cards.ContainsKey(cardId))
                {
                    int inventoryCount = localInventory.Cards[cardId];
                    int newCount = count - inventoryCount;
                    if (newCount <= 0)
                    {
                        cardsToAdd.Remove(cardId);
                    }
                    else
                    {
                        cardsToAdd[cardId] = newCount;
                    }
                }
            }
        }

        private DeckData GetInitialCardsDeck()
        {
            if (InitialCardsDeck == null)
            {
                InitialCardsDeck = DeckDataService.GetDeck("New User Initial Cards");
            }

            return InitialCardsDeck;
        }

        /// <summary>
        /// Any color outside these ten throws ArgumentOutOfRangeException, which aborts OnExecute
        /// before any card or tag is applied.
        /// </summary>
        private UserTag GetCompletionTagForColor(Engine.Components.CardColor color)
        {
            switch (color)
            {
                case Engine.Components.CardColor.Kabloom:
                {
                    return UserTag.ReceivedCardPackKabloom;
                }
                case Engine.Components.CardColor.MegaGro:
                {
                    return UserTag.ReceivedCardPackMegaGro;
                }
                case Engine.Components.CardColor.Guardian:
                {
                    return UserTag.ReceivedCardPackGuardian;
                }
                case Engine.Components.CardColor.Smarty:
                {
                    return UserTag.ReceivedCardPackSmarty;
                }
                case Engine.Components.CardColor.Solar:
                {
                    return UserTag.ReceivedCardPackSolar;
                }
                case Engine.Components.CardColor.Brainy:
                {
                    return UserTag.ReceivedCardPackBrainy;
                }
                case Engine.Components.CardColor.Hearty:
                {
                    return UserTag.ReceivedCardPackHearty;
                }
                case Engine.Components.CardColor.Sneaky:
                {
                    return UserTag.ReceivedCardPackSneaky;
                }
                case Engine.Components.CardColor.Hungry:
                {
                    return UserTag.ReceivedCardPackHungry;
                }
                case Engine.Components.CardColor.Madcap:
                {
                    return UserTag.ReceivedCardPackMadCap;
                }
                default:
                {
                    throw new ArgumentOutOfRangeException("color", color, null);
                }
            }
        }
    }
}
