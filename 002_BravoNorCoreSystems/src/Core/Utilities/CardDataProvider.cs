using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Read side of the card catalogue.
    /// </summary>
    public interface CardDataProvider
    {
        /// <summary>
        /// Null when no card has this guid.
        /// </summary>
        CardData GetCardData(int cardGuid);

        /// <summary>
        /// Adds every known card to the given collection, which is not cleared first.
        /// </summary>
        void GetAllCards(ICollection<CardData> cards);

        /// <summary>
        /// Adds the guid of every known card to the given collection, which is not cleared first.
        /// </summary>
        void GetAllCardIds(ICollection<int> cardIds)
        {
            var cards = new List<CardData>();
            GetAllCards(cards);
            foreach (var card in cards)
            {
                cardIds.Add(card.Id);
            }
        }

        /// <summary>
        /// Adds every known card of the named set to the given collection, which is not cleared
        /// first.
        /// </summary>
        void GetAllCardsInSet(ICollection<CardData> cardsInSet, string setName)
        {
            var cards = new List<CardData>();
            GetAllCards(cards);
            foreach (var card in cards)
            {
                if (card.Set == setName)
                {
                    cardsInSet.Add(card);
                }
            }
        }
    }
}
