/*
 * Registers the deck feature with the StrangeIoC context. BindInjections maps deck services,
 * screens, signals, holders and persisters, and BindCommands ties signals to the commands they
 * run. Bindings marked ToSingleton share one instance, and CrossContext makes that instance
 * visible to other contexts, so the deck provider, holders and persisters are the same objects
 * everywhere and hold one in-memory deck state. Bindings without ToSingleton hand out a new
 * instance per injection.
 */
using BravoNor.Application;
using strange.extensions.injector.api;
using strange.extensions.command.api;
using BravoNor.Common;
using BravoNor.UI;
using BravoNor.DeckEditor;
using BravoNor.HeroSelect;
using BravoNor.DeckEditor.Selector;
using BravoNor.Core.Services;
using BravoNor.Core.Data;
using BravoNor.Game;
using BravoNor.Engine.Data;
using BravoNor.Identity;
using BravoNor.Core.Utilities;
using BravoNor.ProgressionScreen;
using BravoNor.Utilities;

namespace BravoNor.Decks
{
    public class DecksBinder : MvcsContextBinder
    {
        public DecksBinder(){
        }

        /// <summary>
        /// Returns a fresh binder on each call, not a cached one.
        /// </summary>
        public static DecksBinder GetInstance()
        {
            return new DecksBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<MaterialCache>().To<MaterialCache>();

            // The unnamed DeckDataService binding resolves to StripRefillDeckDataService. The JSON
            // service is reached only by injecting with the name given on the next line.
            injectionBinder.Bind<DeckDataService>().To<StripRefillDeckDataService>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeckDataService>().To<JsonDeckDataService>().ToName("FileLoaderServiceForScriptRefillDeckDataService").ToSingleton().CrossContext();

            injectionBinder.Bind<ConfigurableDeckDataService>().To<ConfigurableDeckDataService>().ToSingleton().CrossContext();

            injectionBinder.Bind<DeckProcessorDecider>().To<DeckProcessorDecider>();
            // A signal bound with no To maps to itself, and ToSingleton lets dispatchers and
            // listeners share one signal instance.
            injectionBinder.Bind<CustomDeckDeletedSignal>().ToSingleton();

            injectionBinder.Bind<DeckSelectorLoadableScreen>().To<DeckSelectorLoadableScreen>();
            injectionBinder.Bind<DeckSelectedSignal>().ToSingleton();
            injectionBinder.Bind<DeckWidgetFactory>().To<DeckWidgetFactory>();
            injectionBinder.Bind<DeckSelectorSelectionItemController>().ToSingleton();

            injectionBinder.Bind<SelectedDeckProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeckWidgetConfigurator>().ToSingleton().CrossContext();
            injectionBinder.Bind<SelectedDeckPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeckWidgetViewController>().To<DeckWidgetViewController>();
            injectionBinder.Bind<DeckWidgetCreateViewController>().To<DeckWidgetCreateViewController>();
            injectionBinder.Bind<DeckWidgetSelectorViewController>().To<DeckWidgetSelectorViewController>();
            injectionBinder.Bind<RefreshDeckSelectionSignal>().ToSingleton();
            injectionBinder.Bind<InvalidDeckSelectedSignal>().ToSingleton();
            injectionBinder.Bind<DeckSelectorDeckListPopulator>().To<DeckSelectorDeckListPopulator>();
            injectionBinder.Bind<DeckSelectorWidgetSelectedSignal>().ToSingleton();
            injectionBinder.Bind<DeckSelectorWidgetDeletionSignal>().ToSingleton();
            // This signal is also bound to a command below. Dispatching the shared signal runs
            // EnsureDeckExistsForHeroCommand, with the string argument injected as its hero id.
            injectionBinder.Bind<EnsureDeckExistsForHeroSignal>().ToSingleton().CrossContext();

            // These are shared singletons across contexts. As a result, the cached collections in
            // CustomDeckListProviderImpl, DecksHolderImpl and DecksDeltaHolderImpl, and the dirty
            // flag in PlayerDeckProviderImpl, are each a single state.
            injectionBinder.Bind<LocalCustomDeckListPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<DeckListConverter>().ToSingleton().CrossContext();
            injectionBinder.Bind<CustomDeckListProvider>().To<CustomDeckListProviderImpl>().ToSingleton().CrossContext();

            injectionBinder.Bind<PlayerDeckProvider>().To<PlayerDeckProviderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerDeckCollectionPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerDeckCollectionDeltaPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerDeckCollectionSyncPersister>().ToSingleton().CrossContext();
            // DecksHolder supplies PlayerDeckProviderImpl's live deck collection, and
            // DecksDeltaHolder supplies its change list.
            injectionBinder.Bind<DecksHolder>().To<DecksHolderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<DecksDeltaHolder>().To<DecksDeltaHolderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<ISyncDecksSanitizer>().To<SyncDecksSanitizer>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Each dispatch of a bound signal executes the mapped command, with the signal's
            // values injected by type.
            commandBinder.Bind<ShowDeleteTeamConfirmSignal>().To<ShowDeleteTeamConfirmationCommand>();
            commandBinder.Bind<FinalizeDeckSignal>().To<FinalizeDeckSelectionCommand>();
            commandBinder.Bind<DeckSelectedSignal>().To<SelectDeckCommand>();
            commandBinder.Bind<MarkedUnlockedHeroesSeenSignal>().To<MarkedUnlockedHeroesSeenCommand>();
            commandBinder.Bind<DeckSelectorDeleteDeckSignal>().To<DeckSelectorDeleteDeckCommand>();

            commandBinder.Bind<EnsureDeckExistsForHeroSignal>().To<EnsureDeckExistsForHeroCommand>();

            commandBinder.Bind<SyncDecksSignal>().To<SyncDecksCommand>();
        }
    }
}
