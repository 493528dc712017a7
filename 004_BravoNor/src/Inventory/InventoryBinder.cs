/*
 * Registers the inventory feature's services, persisters and signals as cross-context singletons,
 * and binds each command-driven inventory signal to its handler. The full inventory and its delta
 * use separate holder types, so they are separate singletons with independent state. Three
 * persisters cover the saved inventory, the pending delta and a sync-in-progress copy.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Data;


namespace BravoNor.Inventory
{
    public class InventoryBinder : MvcsContextBinder
    {
        public InventoryBinder() : base() {}

        /// <summary>
        /// Hides the base GetInstance and returns a new binder on every call.
        /// </summary>
        public new static InventoryBinder GetInstance() {
            return new InventoryBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // PlayerInventoryDeltaHolderImpl derives from PlayerInventoryHolderImpl, but its
            // separate key gives it its own singleton, so the delta never shares storage with the
            // full inventory.
            injectionBinder.Bind<PlayerInventoryHolder>().To<PlayerInventoryHolderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerInventoryDeltaHolder>().To<PlayerInventoryDeltaHolderImpl>().ToSingleton().CrossContext();

            injectionBinder.Bind<PlayerInventoryService>().To<RemotePlayerInventoryService>().ToSingleton().CrossContext();
            injectionBinder.Bind<SilverCardsInfoProvider>().To<SilverCardsInfoProviderImpl>().ToSingleton().CrossContext();

            // Bindings without To use the key type itself as the concrete class.
            injectionBinder.Bind<LocalPlayerInventoryPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocalPlayerInventoryDeltaPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocalPlayerInventorySyncPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerInventoryDtoTranslator>().ToSingleton().CrossContext();

            // Signals are singletons so that the dispatcher and the command binding below refer to
            // the same instance.
            injectionBinder.Bind<AddCardsToLocalPlayerInventorySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddCardsToLocalPlayerInventoryWithoutSettingDeltaSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddHeroesToLocalPlayerInventorySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddSilverToLocalPlayerInventorySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SpendSilverInLocalPlayerInventorySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerInventoryModifiedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AnimateGemIncreaseSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AnimateSilverIncreaseSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AddUnownedInitialCardsForHeroSignal>().ToSingleton().CrossContext();
        }


        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<AddCardsToLocalPlayerInventorySignal>().To<AddCardsToLocalPlayerInventoryCommand>();
            commandBinder.Bind<AddCardsToLocalPlayerInventoryWithoutSettingDeltaSignal>().To<AddCardsToLocalPlayerInventoryWithoutSettingDeltaCommand>();
            commandBinder.Bind<AddHeroesToLocalPlayerInventorySignal>().To<AddHeroesToLocalPlayerInventoryCommand>();
            commandBinder.Bind<AddSilverToLocalPlayerInventorySignal>().To<AddSilverToLocalPlayerInventoryCommand>();
            commandBinder.Bind<SpendSilverInLocalPlayerInventorySignal>().To<SpendSilverInLocalPlayerInventoryCommand>();
            // Every dispatch of PlayerInventoryModifiedSignal runs CheckQuestInventoryCommand.
            commandBinder.Bind<PlayerInventoryModifiedSignal>().To<CheckQuestInventoryCommand>();
            commandBinder.Bind<AddUnownedInitialCardsForHeroSignal>().To<AddUnownedInitialCardsForHeroCommand>();
        }
    }
}
