/*
 * Registers the store feature with the injection framework in three passes. BindInjections maps
 * service interfaces and signals to implementations, BindMediators pairs store and pack-opening
 * views with their mediators, and BindCommands attaches commands to signals. Almost every
 * injection is ToSingleton().CrossContext(), so one instance is shared by every context that
 * injects it. The request handler, SKU validation and platform purchase services are each bound
 * twice under PurchaseFlow names, so the real and cheat flows are chosen by name. Several signals
 * run command chains InSequence, where each command must finish, or release a retained command,
 * before the next starts.
 */
using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using BravoNor.PackOpening;
using BravoNor.Purchasing;
using BravoNor.Core.Utilities;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Draper;
using BravoNor.Common;
using BravoNor.NetworkRequest;

namespace BravoNor.Store
{
    /// <summary>
    /// Holds no state; all of its work is in the three Bind overrides.
    /// </summary>
    public class StoreBinder : MvcsContextBinder
    {
        /// <summary>
        /// Names that key alternative implementations of one service type; Real and Cheat each
        /// select a full set of request handler, SKU validation and platform purchase services
        /// below.
        /// </summary>
        public enum PurchaseFlow
        {
            Real,
            Server,
            FakeRealLocally,
            Cheat
        }

        public StoreBinder() : base()
        {
            // intentionally empty
        }

        /// <summary>
        /// Builds a new binder on every call; nothing is cached, so repeated calls give distinct
        /// instances.
        /// </summary>
        public static StoreBinder GetInstance()
        {
            return new StoreBinder();
        }

        override public void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<PlatformStoreService>().To<CheatPlatformStoreService>().ToName(PlatformStoreServiceNamedInjection.CheatPlatformStoreService).ToSingleton().CrossContext();
            injectionBinder.Bind<PlatformStoreService>().To<NimblePlatformStoreService>().ToName(PlatformStoreServiceNamedInjection.NimblePlatformStoreService).ToSingleton().CrossContext();
            // Unnamed binding: a plain [Inject] of PlatformStoreService gets
            // CheatablePlatformStoreService, while the two bindings above are reached only through
            // their PlatformStoreServiceNamedInjection names.
            injectionBinder.Bind<PlatformStoreService>().To<CheatablePlatformStoreService>().ToSingleton().CrossContext();
            injectionBinder.Bind<PackDataConverter>().ToSingleton().CrossContext();

            injectionBinder.Bind<OneClickPurchaseFlowStartedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchaseRequestCompletedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RequestStoreContentSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnOffersLoadedSignal>().To<OnOffersLoadedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnOffersNotAvailableSignal>().To<OnOffersNotAvailableSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UnfulfilledReceiptRegisteredSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ClearAllUnopenedPacksOnServerSignal>().ToSingleton().CrossContext();

            // Named under Datasource, so only injections that ask for that name receive this
            // string getter; an unnamed AsyncStringGetter injection does not resolve to it.
            injectionBinder.Bind<AsyncStringGetter>().ToName(JsonTargetedOffersServiceNamedInjection.Datasource).To<PersistentStoreDraperPlacementAsyncStringGetter>().ToSingleton().CrossContext();
            injectionBinder.Bind<TargetedOffersService>().To<JsonTargetedOffersService>().ToSingleton().CrossContext();
            injectionBinder.Bind<StoreOffersService>().To<UnityStoreOffersService>().ToSingleton().CrossContext();
            injectionBinder.Bind<NimbleCatalogProvider>().To<NimbleCatalogProviderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<UnfulfilledPurchaseTracker>().To<UnfulfilledPurchaseTrackerImpl>().ToSingleton().CrossContext();

            injectionBinder.Bind<PurchasingPlatformProvider>().To<UnityPurchasingPlatformProvider>().ToSingleton().CrossContext();

            injectionBinder.Bind<CheatPurchaseFlowContext>().To<CheatPurchaseFlowContextImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchaseRequestHandlerService>().ToName(PurchaseFlow.Cheat).To<CheatPurchaseFlowPurchaseRequestHandlerService>().ToSingleton().CrossContext();
            injectionBinder.Bind<SkuValidationService>().ToName(PurchaseFlow.Cheat).To<CheatPurchaseFlowSkuValidationService>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlatformPurchaseService>().ToName(PurchaseFlow.Cheat).To<CheatPurchaseFlowPlatformPurchaseService>().ToSingleton().CrossContext();

            // Neither singleton nor cross-context: each injection in this context gets a new
            // factory instance.
            injectionBinder.Bind<HeroesNimbleMtxFactory>().To<HeroesNimbleMtxFactoryImpl>();

            injectionBinder.Bind<NimbleRecoveredTransactionHandler>().
                            ToSingleton().
                            CrossContext();

            // Real-flow trio mirroring the Cheat bindings above; code picks one set by injecting
            // with the matching PurchaseFlow name.
            injectionBinder.Bind<PurchaseRequestHandlerService>().ToName(PurchaseFlow.Real).To<RealPurchaseFlowRequestHandlerService>().ToSingleton().CrossContext();
            injectionBinder.Bind<SkuValidationService>().ToName(PurchaseFlow.Real).To<LocalAlwaysSucceedsSkuValidationService>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlatformPurchaseService>().ToName(PurchaseFlow.Real).To<NimblePlatformPurchaseService>().ToSingleton().CrossContext();
            // Chained Bind calls put both the cash and the gems fulfillment interfaces on one
            // binding, so both resolve to the same ServerPurchaseFulfillmentService singleton;
            // silver is bound separately on the next line.
            injectionBinder.Bind<PurchaseWithCashFulfillmentService>().Bind<PurchaseWithGemsFulfillmentService>().To<ServerPurchaseFulfillmentService>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchaseWithSilverFulfillmentService>().To<ClientPurchaseWithSilverFulfillmentService>().ToSingleton().CrossContext();
            // A plain PurchaseFulfillmentService injection receives the composite, not any one of
            // the three single-currency services above.
            injectionBinder.Bind<PurchaseFulfillmentService>().To<CompositePurchaseFulfillmentService>().ToSingleton().CrossContext();

            // As with fulfillment, PurchaseInfoProvider and PurchaseHistoryProvider share one
            // PurchaseHistoryProvider singleton, so both interfaces reach the same instance.
            injectionBinder.Bind<PurchaseInfoProvider>().Bind<PurchaseHistoryProvider>().To<PurchaseHistoryProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<PurchaseHistorySummaryPersister>().To<PurchaseHistorySummaryPersister>().ToSingleton().CrossContext();

            injectionBinder.Bind<StoreOffersHolder>().ToSingleton().CrossContext();

            injectionBinder.Bind<StoreTutorialModel>().ToSingleton().CrossContext();
            // These screens and the offers builder are not singletons: each injection creates a
            // fresh instance, though the binding itself is shared cross-context.
            injectionBinder.Bind<StoreLoadableScreen>().To<StoreLoadableScreen>().CrossContext();
            injectionBinder.Bind<OutOfCurrencyStoreLoadableScreen>().To<OutOfCurrencyStoreLoadableScreen>().CrossContext();
            injectionBinder.Bind<OutOfCurrencyStoreOffersBuilder>().To<OutOfCurrencyStoreOffersBuilder>().CrossContext();
            injectionBinder.Bind<ChangeStoreScrollabilitySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<UnopenedPacksService>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocalDataLocalCurrencyUpdater>().ToSingleton().CrossContext();
            injectionBinder.Bind<PersistentStoreModel>().ToSingleton().CrossContext();

            // Signals
            injectionBinder.Bind<ShowStoreTabSignal>().ToSingleton().CrossContext();

            // Tutorial
            injectionBinder.Bind<StoreTutorialScreenManager>().ToSingleton();

            // Popups
            injectionBinder.Bind<ShowPackOpeningScreenSignal>().ToSingleton().CrossContext();
        }

        /// <summary>
        /// Each binding attaches the listed mediator to a view of that type when the view
        /// registers, so the mediator's OnRegister and OnRemove follow that view's lifetime.
        /// </summary>
        override public void BindMediators(IMediationBinder mediationBinder)
        {
            mediationBinder.Bind<PersistentStoreView>().To<PersistentStoreViewMediator>();
            mediationBinder.Bind<OutOfCurrencyStoreView>().To<OutOfCurrencyStoreViewMediator>();
            mediationBinder.Bind<CheatPurchaseFlowSelectorView>().To<CheatPurchaseFlowSelectorViewMediator>();
            mediationBinder.Bind<StoreTutorialView>().To<StoreTutorialViewMediator>();
            mediationBinder.Bind<PackOpeningOverlayView>().To<PackOpeningOverlayViewMediator>();
            mediationBinder.Bind<PackOpeningPanelView>().To<PackOpeningPanelViewMediator>();
        }

        override public void BindCommands(ICommandBinder commandBinder)
        {
            // Two commands on one signal without InSequence: GetCatalogCommand is executed first,
            // then RequestStoreContentCommand, but the second does not wait for a retained first
            // command to release.
            commandBinder.Bind<RequestStoreContentSignal>().
                To<GetCatalogCommand>().
                To<RequestStoreContentCommand>();

            commandBinder.Bind<StoreTutorialSeenSignal>().
                To<MarkStoreTutorialSeenCommand>();

            commandBinder.Bind<LandingScreenStoreTutorialSeenSignal>().
                To<MarkLandingScreenStoreTutorialSeenCommand>();

            // Purchases and forced invalidations (bound further below) both run
            // StoreOfferCacheInvalidator, so a purchase clears cached offers just as
            // StoreOffersHolder's timer does.
            commandBinder.Bind<PurchaseMadeSignal>().
                To<StoreOfferCacheInvalidator>();

            commandBinder.Bind<PurchaseHistoryResultsReceivedSignal>().
                To<PersistPurchaseHistorySummaryCommand>();

            commandBinder.Bind<SyncPurchaseHistorySignal>().
                To<SyncPurchaseHistorySummaryCommand>();

            commandBinder.Bind<ForceStoreCacheInvalidationSignal>().
                To<StoreOfferCacheInvalidator>();

            commandBinder.Bind<StartOneClickPurchaseSignal>().
                To<StartOneClickPurchaseCommand>();

            commandBinder.Bind<OneClickPurchaseFlowStartedSignal>().
                To<NotifyGameOverFlowCoordinatorOneClickPurchaseFlowStartedCommand>();

            commandBinder.Bind<OneClickPurchaseFlowFinishedSignal>().
                To<NotifyGameOverFlowCoordinatorOneClickPurchaseFlowFinishedCommand>();

            commandBinder.Bind<PackOpeningFinishedSignal>().
                To<PackOpeningFinishedCommand>();

            commandBinder.Bind<InitializePackOpeningSceneFromPlayerInventorySignal>().
                To<InitializePackOpeningSceneFromPlayerInventoryCommand>();

            commandBinder.Bind<ShowCheatPurchaseFlowSelectorSignal>().
                To<ShowCheatPurchaseFlowSelectorCommand>();

            commandBinder.Bind<TryPurchaseSignal>().
                To<TryPurchaseCommand>();

            commandBinder.Bind<InitiatePurchaseSignal>().
                To<InitiatePurchaseCommand>();

            commandBinder.Bind<InitiateCheatPurchaseSignal>().
                To<InitiateCheatPurchaseCommand>();

            commandBinder.Bind<MarkAllUnopenedPacksAsOpenedSignal>().
                To<MarkAllUnopenedPacksAsOpenedCommand>();                

            commandBinder.Bind<ClearAllUnopenedPacksOnServerSignal>().
                To<ClearAllUnopenedPacksOnServerCommand>();

            commandBinder.Bind<PackOpenedSignal>().
                To<PackOpenedMetricsCommand>();

            commandBinder.Bind<ShowStoreSignal>().
				To<ShowStoreCommand>();

			// Order matters here: ShowPurchaseOverlayCommand runs before the handling command, and
			// the spinner, overlay and gem-store hide commands run only after it finishes or
			// releases, with FireActionFromSignalCommand last. If a command fails, the remaining
			// ones do not run.
			commandBinder.Bind<HandlePurchaseOrPopGemStoreSignal>().
                To<ShowPurchaseOverlayCommand>().
                To<HandlePurchaseOrPopGemStoreCommand>().
                To<HideScreenBlockingNetworkRequestSpinnerCommand>().
                To<HidePurchaseOverlayCommand>().
				To<HideGemStoreCommand>().
				To<FireActionFromSignalCommand>().
                InSequence();

            // Same bracketing as above for fulfilling all unfulfilled purchases, without the
            // spinner and gem-store steps.
            commandBinder.Bind<HandleFulfillAllUnfulfilledPurchasesSignal>().
                To<ShowPurchaseOverlayCommand>().
                To<HandleFulfillAllUnfulfilledPurchasesCommand>().
                To<HidePurchaseOverlayCommand>().
                To<FireActionFromSignalCommand>().
                InSequence();

            commandBinder.Bind<CheatApproveNextDeferredPurchaseSignal>().
                To<CheatApproveNextDeferredPurchaseCommand>();

            commandBinder.Bind<CheatDenyNextDeferredPurchaseSignal>().
                To<CheatDenyNextDeferredPurchaseCommand>();

            commandBinder.Bind<HandlePurchaseFulfillmentSignal>().
                To<HandlePurchaseFulfillmentCommand>();

            commandBinder.Bind<HandlePurchaseRequestSignal>().
                To<HandlePurchaseRequestCommand>();

            // HidePurchaseOverlayCommand waits for SyncAfterPurchaseCommand to complete, including
            // any retained asynchronous work.
            commandBinder.Bind<SyncAfterPurchaseSignal>().
                To<SyncAfterPurchaseCommand>().
                To<HidePurchaseOverlayCommand>().
                InSequence();

            commandBinder.Bind<ShowGemStoreSignal>().
                To<ShowGemStoreCommand>();

            // The spinner and overlay hide commands run, in that order, before
            // ShowPackOpeningScreenCommand.
            commandBinder.Bind<ShowPackOpeningScreenSignal>().
                To<HideScreenBlockingNetworkRequestSpinnerCommand>().
                To<HidePurchaseOverlayCommand>().
                To<ShowPackOpeningScreenCommand>().
                InSequence();

            // The tracker removal runs before NimbleFinalizeFulfilledPurchaseCommand; if the first
            // command fails, the sequence stops and the Nimble finalize command is skipped.
            commandBinder.Bind<FinalizeFulfilledPurchaseSignal>().
                To<RemoveFulfilledPurchaseFromUnfulfilledPurchaseTrackerCommand>().
                To<NimbleFinalizeFulfilledPurchaseCommand>().
                InSequence();
        }
    }
}
