/*
 * Declares a Sanitize step that takes a deck delta collection and returns nothing.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public interface ISyncDecksSanitizer
    {
        void Sanitize(PlayerDeckCollection deckDeltas);
    }
}
