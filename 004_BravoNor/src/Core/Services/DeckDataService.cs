using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
    public interface DeckDataService
    {
        /// <summary>
        /// What an unknown deck id returns is left to the implementation.
        /// </summary>
        DeckData GetDeck(string deckId);
    }
}
