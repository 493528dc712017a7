using System.Collections.Generic;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Write side of the card catalogue: replaces the known cards with the given ones.
    /// </summary>
    public interface CardDataSetter
    {
        void SetAllCards(IEnumerable<CardData> cards);
    }
}
