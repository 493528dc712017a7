/*
 * Handles a store content request by starting the asynchronous load of persistent store offers;
 * Execute returns without waiting for the offers.
 */
using BravoNor.Application;

namespace BravoNor.Store {
    public class RequestStoreContentCommand : HeroesCommand {
        // =====================================================================
        // Inject
        // =====================================================================
        [Inject]
        public StoreOffersService StoreOffersService { private get; set; }
        // =====================================================================

        public override void Execute() {
            StoreOffersService.LoadPersistentStoreOffersAsync();
        }
    }
}
