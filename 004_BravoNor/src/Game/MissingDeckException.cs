/*
 * Thrown when no deck exists for a deck id, and names that id in its message.
 */
namespace BravoNor.Game
{
    using System;

    public class MissingDeckException : Exception
    {
        public MissingDeckException(string deckId) : base("No deck by id: " + deckId)
        {
        }
    }
}
