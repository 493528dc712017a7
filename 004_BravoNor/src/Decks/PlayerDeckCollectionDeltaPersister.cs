/*
 * Stores the pending deck change collection under the file name PlayerDecksDelta through the
 * identity-based base persister.
 */
using BravoNor.Engine.Data;

namespace BravoNor.Decks
{
    public class PlayerDeckCollectionDeltaPersister : Identity.AbstractIdentityBasedPersister<PlayerDeckCollection>
    {
        public PlayerDeckCollectionDeltaPersister()
        {
        }

        protected override string GetFileName()
        {
            return "PlayerDecksDelta";
        }
    }
}
