/*
 * Declares the data side of a card screen: filling a count holder with cards, reading the deck
 * name and required size, saving a sequence of ints over the deck, and deleting it.
 */
using System.Collections.Generic;

namespace BravoNor.DeckEditor
{
    public interface CardScreenDataProvider
    {
        void AddCardsToHolder(CardScreenCardCountHolder holder);
        string GetDeckName();
        int GetRequiredDeckSize();
        void SaveOverDeck(IEnumerable<int> cards);
        void DeleteDeck();
    }
}
