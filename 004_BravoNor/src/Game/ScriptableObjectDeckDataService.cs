/*
 * Loads deck data by id from resource assets under "Decks/" and converts the loaded asset to
 * DeckData. Nothing is cached, so each call loads the resource again.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;

namespace BravoNor.Game
{
    public class ScriptableObjectDeckDataService : DeckDataService
    {
        public const string DECK_DATA_PATH = "Decks/";

        [Inject]
        public ResourceInstantiator ResourceInstantiator { private get; set; }

        public ScriptableObjectDeckDataService()
        {

        }

        public DeckData GetDeck(string deckId)
        {
            var path = DECK_DATA_PATH + deckId;
            var deckConverter = ResourceInstantiator.LoadResource<DeckAsset, DeckDataConverter>(path);

            // A null result from the loader is reported as MissingDeckException with the id; for
            // example, id "starter" is looked up at "Decks/starter".
            if (deckConverter == null)
            {
                throw new MissingDeckException(deckId);
            }

            return deckConverter.ToDeckData();
        }
    }
}
