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
    }
}
