namespace BravoNor.Core.Utilities
{
    public interface PlayerDataService
    {
        /// <summary>
        /// Unlike DeckDataService.GetDeck, this lookup is keyed by player as well as by deck id.
        /// </summary>
        DeckData GetDeckData(string playerId, string deckId);
    }
}
