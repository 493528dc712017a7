/*
 * Keeps the custom deck lists. The persister stores them under the file name CustomDecks through
 * its identity-based base class. The provider loads that collection lazily once, hands out the
 * same cached instance, and can empty it and write the empty result back.
 */
using strange.extensions.signal.impl;
using strange.extensions.injector.api;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Decks
{
    public class LocalCustomDeckListPersister : AbstractIdentityBasedPersister<CustomDeckListCollection>
    {
        public LocalCustomDeckListPersister()
        {
        }

        protected override string GetFileName()
        {
            return "CustomDecks";
        }
    }

    public class CustomDeckListProviderImpl : CustomDeckListProvider
    {
        private CustomDeckListCollection HeroDeckLists;

        public CustomDeckListProviderImpl()
        {
        }

        [Inject]
        public LocalCustomDeckListPersister LocalCustomDeckListPersister { private get; set; }

        public CustomDeckListCollection GetAllDeckLists()
        {
            if(HeroDeckLists == null)
            {
                HeroDeckLists = LocalCustomDeckListPersister.LoadOrCreate();
            }

            return HeroDeckLists;
        }
        
        public void ClearAllDecksAndPersist()
        {
            if(HeroDeckLists == null)
            {
                HeroDeckLists = LocalCustomDeckListPersister.LoadOrCreate();
            }

            // Clears the cached instance in place, so a collection returned earlier by
            // GetAllDeckLists becomes empty too. ConvertCustomDeckListsToPlayerDecksCommand
            // finishes its loop before calling this.
            HeroDeckLists.CustomDecks.Clear();
            LocalCustomDeckListPersister.Write(HeroDeckLists);
        }
    }
}
