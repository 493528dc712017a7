/*
 * Caches the local player deck collection, loading it lazily through PlayerDeckCollectionPersister
 * on first read. Set and clear only swap the in-memory instance and write nothing.
 * PlayerDeckProviderImpl.PersistChanges writes the cached collection.
 */
using BravoNor.Engine.Data;
using strange.extensions.signal.impl;
using strange.extensions.injector.api;

namespace BravoNor.Decks
{
    public class DecksHolderImpl : DecksHolder
    {
        private PlayerDeckCollection LocalPlayerDecks;

        public DecksHolderImpl()
        {
        }

        [Inject]
        public Engine.ChannelLogger ChannelLogger { private get; set; }

        [Inject]
        public PlayerDeckCollectionPersister PlayerDeckCollectionPersister { private get; set; }

        public virtual PlayerDeckCollection GetLocalPlayerDecks()
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[DecksHolderImpl] GetLocalPlayerDecks");
            // Only a null cache triggers a load, so after ClearLocalDecks the empty collection is
            // returned rather than the stored file.
            if(LocalPlayerDecks == null)
            {
                LocalPlayerDecks = this.PlayerDeckCollectionPersister.LoadOrCreate();
            }
            
            return LocalPlayerDecks;
        }

        public virtual void SetLocalDecks(PlayerDeckCollection deckCollection)
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[DecksHolderImpl] SetLocalDecks");
            LocalPlayerDecks = deckCollection;
        }

        public virtual void ClearLocalDecks()
        {
            ChannelLogger.LogDebug("PERSISTENCE", "[DecksHolderImpl] ClearLocalDecks");
            LocalPlayerDecks = new PlayerDeckCollection();
        }
    }
}
