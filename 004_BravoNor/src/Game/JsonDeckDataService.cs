/*
 * Loads deck definitions by id from the decks asset folder through the JSON data base class, and
 * turns a missing asset into a MissingDeckException that carries the deck id.
 */
namespace BravoNor.Game
{
    using BravoNor.Core.Services;
    using BravoNor.Core.Utilities;

    public class JsonDeckDataService : JsonDataService<DeckData>, DeckDataService
    {
        public DeckData GetDeck(string deckId)
        {
            try
            {
                return GetData(deckId);
            }
            catch (MissingJsonException e)
            {
                throw new MissingDeckException(deckId);
            }
        }

        protected override string GetRelativePath()
        {
            return "DataAssets/Decks/";
        }
    }
}
