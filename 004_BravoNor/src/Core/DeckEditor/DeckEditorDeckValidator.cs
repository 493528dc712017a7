using System.Collections.Generic;
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Data;

namespace BravoNor.Core.DeckEditor
{
    /// <summary>
    /// Checks a deck against its hero, the deck size, the copies the player owns and the per-card
    /// copy limit.
    /// </summary>
    public class DeckEditorDeckValidator
    {
        /// <summary>
        /// Valid is 0; callers compare the result with 0 as well as with Valid.
        /// </summary>
        public enum DeckValidity
        {
            Valid,
            TooFew,
            TooMany,
            CardNotAllowed,
            CardNotOwned,
            OverCopyLimit
        }

        public const int MaxCopiesPerCard = 4;

        [Inject]
        public CardDataProvider CardDataProvider { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        /// <summary>
        /// Card rules come before the size: a deck of the wrong size whose cards are all fine is
        /// TooFew or TooMany.
        /// </summary>
        public DeckValidity GetValidityOfDeck(string heroId, DeckData deck, int requiredDeckSize, PlayerInventory inventory)
        {
            HeroConfig hero = HeroDataService.GetHero(heroId);
            var counts = CountCopies(deck.MainDeckCardIds);
            foreach (var pair in counts)
            {
                CardData cardData = CardDataProvider.GetCardData(pair.Key);
                if (!DeckEditorUtils.IsCardAllowedInMainDeck(hero, cardData))
                {
                    return DeckValidity.CardNotAllowed;
                }
                if (pair.Value > OwnedCopies(inventory, pair.Key))
                {
                    return DeckValidity.CardNotOwned;
                }
                if (!cardData.IgnoreDeckLimit && pair.Value > MaxCopiesPerCard)
                {
                    return DeckValidity.OverCopyLimit;
                }
            }
            if (deck.MainDeckCardIds.Count < requiredDeckSize)
            {
                return DeckValidity.TooFew;
            }
            if (deck.MainDeckCardIds.Count > requiredDeckSize)
            {
                return DeckValidity.TooMany;
            }
            return DeckValidity.Valid;
        }

        /// <summary>
        /// The deck's cards in their order, without those the hero may not use and without the
        /// copies beyond what is owned or beyond the copy limit.
        /// </summary>
        public List<int> SanitizeDeckList(string heroId, DeckData deck, PlayerInventory inventory)
        {
            HeroConfig hero = HeroDataService.GetHero(heroId);
            var kept = new Dictionary<int, int>();
            var result = new List<int>();
            foreach (int cardId in deck.MainDeckCardIds)
            {
                CardData cardData = CardDataProvider.GetCardData(cardId);
                if (!DeckEditorUtils.IsCardAllowedInMainDeck(hero, cardData))
                {
                    continue;
                }
                kept.TryGetValue(cardId, out int alreadyKept);
                int limit = OwnedCopies(inventory, cardId);
                if (!cardData.IgnoreDeckLimit && limit > MaxCopiesPerCard)
                {
                    limit = MaxCopiesPerCard;
                }
                if (alreadyKept >= limit)
                {
                    continue;
                }
                kept[cardId] = alreadyKept + 1;
                result.Add(cardId);
            }
            return result;
        }

        private static Dictionary<int, int> CountCopies(List<int> cardIds)
        {
            var counts = new Dictionary<int, int>();
            foreach (int cardId in cardIds)
            {
                counts.TryGetValue(cardId, out int count);
                counts[cardId] = count + 1;
            }
            return counts;
        }

        private static int OwnedCopies(PlayerInventory inventory, int cardId)
        {
            inventory.Cards.TryGetValue(cardId, out int owned);
            return owned;
        }
    }
}
