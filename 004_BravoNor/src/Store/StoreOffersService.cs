/*
 * Loads persistent offers asynchronously, and queues actions that receive the offers once they are
 * available.
 */
using System;

namespace BravoNor.Store
{
    public interface StoreOffersService
    {
        void LoadPersistentStoreOffersAsync();
		void WhenOffersAreAvailable(Action<StoreOffers> action);
	}
}
