/*
 * Stores a player deck collection under the file name PlayerDecksSyncInProgress through the
 * identity-based base persister.
 */
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Decks
{
	public class PlayerDeckCollectionSyncPersister : AbstractIdentityBasedPersister<PlayerDeckCollection>
    {
        public PlayerDeckCollectionSyncPersister()
        {
        }

        protected override string GetFileName()
        {
            return "PlayerDecksSyncInProgress";
        }
    }
}
