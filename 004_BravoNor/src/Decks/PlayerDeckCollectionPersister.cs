/*
 * Stores the full local player deck collection under the file name PlayerDecks through the
 * identity-based base persister.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Decks
{
    public class PlayerDeckCollectionPersister : AbstractIdentityBasedPersister<PlayerDeckCollection>
    {
        public PlayerDeckCollectionPersister()
        {
        }

        protected override string GetFileName()
        {
            return "PlayerDecks";
        }
    }
}
