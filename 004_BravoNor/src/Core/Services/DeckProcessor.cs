using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
    /// <summary>
    /// Prepares a chosen deck before a match (PvE and PvP each have their own).
    /// </summary>
    public interface DeckProcessor
    {
        void ProcessDeck(DeckData deckData);
    }
}
