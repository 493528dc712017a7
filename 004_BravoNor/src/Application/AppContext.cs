/*
 * Builds the app-wide dependency graph for the StrangeIoC context. mapBindings first registers
 * this context's own injections and mediators. It then runs every feature sub-binder in two
 * passes: all their injections first, then all their mediators and commands. After that it binds
 * the app's own commands, the scene components found on the context view, and the start sequence.
 * Most injections are marked CrossContext so that child contexts created later resolve the same
 * instances. OnMapBindings runs last, so code outside this class can add to or change the finished
 * bindings.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Crafting;
using BravoNor.Decks;
using BravoNor.Draper;
using BravoNor.Game;
using BravoNor.HeadQuarters;
using BravoNor.HeroSelect;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LandingScreen;
using BravoNor.LocalDataStore;
using BravoNor.LocalNotifications;
using BravoNor.Matchmaking;
using BravoNor.NetworkRequest;
using BravoNor.Progression;
using BravoNor.PVP;
using BravoNor.PushNotifications;
using BravoNor.Quests;
using BravoNor.SplashScreen;
using BravoNor.Store;
using BravoNor.Social;
using BravoNor.Swrve;
using BravoNor.Tutorial;
using BravoNor.UI;
using BravoNor.Utilities;
using BravoNor.ProgressionScreen;
using BravoNor.VersusScreen;
using BravoNor.ContentDelivery;
using BravoNor.Catalog;
using BravoNor.Audio;
using BravoNor.PackOpening;
using BravoNor.GameOver;
using BravoNor.Cheats;
using ValidationAndParsing;
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.Scripts.UI;
using BravoNor.Common.AssetBundles;
using ProtoBuf;
using BravoNor.Engine;

namespace BravoNor.Application
{
    /// <summary>
    /// Defines the bindings for all global, app-level properties in the Heroes app.
    /// </summary>
    public class AppContext : BaseContext
    {

        /// <summary>
        /// Invoked at the very end of mapBindings with this context, after every built-in binding
        /// exists, so a subscriber can add or rebind entries. The default empty lambda lets
        /// mapBindings call it without a null check; assigning null to it would make that call
        /// throw a NullReferenceException.
        /// </summary>
        public Action<AppContext> OnMapBindings = a => { };

        /// <summary>
        /// Both arguments go unchanged to the base context, and the constructor adds nothing of its
        /// own.
        /// </summary>
        public AppContext(MonoBehaviour view, bool autoStartup) 
            : base(view, autoStartup)
        {
        }

        protected override void mapBindings()
        {

            // The base bindings come first so that injectionBinder, mediationBinder and
            // commandBinder hold whatever the base context registers before this method adds to
            // them.
            base.mapBindings();

            // App-level singletons and signals are registered before the common view injectables
            // and before any feature sub-binder runs.
            BindApplicationInjectionBindings(injectionBinder);
            CommonContextViewInjectableBindings.AddBindings(injectionBinder);

            BindApplicationMediationBindings(mediationBinder);

            // Sub-binders run in two separate loops. Every feature's injections are bound before
            // any feature binds a mediator or command, so those bindings are made against the full
            // set of feature injections, whatever a binder's position in the list.
            List<MvcsContextBinder> subBinders = GetSubBinders();

            for (int i = 0; i < subBinders.Count; i++)
            {
                subBinders[i].BindInjections(injectionBinder);
            }
            for (int i = 0; i < subBinders.Count; i++)
            {
                subBinders[i].BindMediators(mediationBinder);
                subBinders[i].BindCommands(commandBinder);
            }

            // The app's own signal-to-command mappings are made only after every sub-binder has
            // bound its commands.
            BindApplicationCommandBindings(commandBinder);
            // contextView is cast to GameObject because BindComponents looks up MonoBehaviour
            // components attached to that object.
            BindComponents((GameObject)contextView);

            // The start sequence is bound after every other injection, mediator and command
            // binding has been made.
            AppStartBinder.BindStartSequence(commandBinder);

            OnMapBindings(this);
        }

        /// <summary>
        /// Collects the feature binders, each fetched through its own static GetInstance. A single
        /// DefineReader is fetched once and handed to the three binders that take one:
        /// DraperBinder, TextFileLoaderBinder and DebugBinder. The list order is the order in which
        /// mapBindings runs the binders in both of its loops.
        /// </summary>
        private static List<MvcsContextBinder> GetSubBinders()
        {
            DefineReader reader = DefineReader.GetInstance();
            List<MvcsContextBinder> subBinders = new List<MvcsContextBinder>
            {
                AutomationBinder.GetInstance(),
                AgeGateBinder.GetInstance(),
                ApplicationBinder.GetInstance(),
                (MvcsContextBinder) AudioBinder.GetInstance(),
                CatalogBinder.GetInstance(),
                ContentDeliveryBinder.GetInstance(),
                CopernicusBinder.GetInstance(),
                CraftingBinder.GetInstance(),
                CrazyDaveBinder.GetInstance(),
                DecksBinder.GetInstance(),
                DraperBinder.GetInstance(reader),
                GenericErrorBinder.GetInstance(),
                HeroBinder.GetInstance(),
                HeroRewardBinder.GetInstance(),
                IdentityBinder.GetInstance(),
                InventoryBinder.GetInstance(),
                LandingScreenBinder.GetInstance(),
                LocalDataBinder.GetInstance(),
                LocalNotificationsBinder.GetInstance(),
                ModalDialogBinder.GetInstance(),
                NetworkBinder.GetInstance(),
                NotificationsBinder.GetInstance(),
                ProgressionBinder.GetInstance(),
                PvpBinder.GetInstance(),
                QuestsBinder.GetInstance(),
                ScreenLoaderBinder.GetInstance(),
                SettingsScreenBinder.GetInstance(),
                SocialBinder.GetInstance(),
                StoreBinder.GetInstance(),
                SwrveBinder.GetInstance(),
                TeamBuilderBinder.GetInstance(),
                TextFileLoaderBinder.GetInstance(reader),
                TutorialBinder.GetInstance(),
                CardInfoBinder.GetInstance(),
                GameOverFlowBinder.GetInstance(),
                DebugBinder.GetInstance(reader),
            };
            return subBinders;
        }

        /// <summary>
        /// Registers the app-level injections. CrossContext makes a binding visible to child
        /// contexts, and ToSingleton gives one shared instance. Bindings without ToSingleton, such
        /// as the screen builders, loadable screens and CardAssetsTask, produce a new instance for
        /// each injection.
        /// </summary>
        private static void BindApplicationInjectionBindings(ICrossContextInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<DisableChatIconSignal>().ToSingleton().CrossContext();
            
            injectionBinder.Bind<PackDataModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IPackFactory>().To<PackFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<PackDataCollectionFactory>().To<PackCollectionFactoryImpl>().CrossContext();
            injectionBinder.Bind<GameConfig>().ToSingleton().CrossContext();
            injectionBinder.Bind<RecentDeckHelper>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameConfigUtils>().ToSingleton().CrossContext();
            injectionBinder.Bind<MatchType>().To<MatchType>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameTypeSignalDecider>().ToSingleton().CrossContext();
            injectionBinder.Bind<ApplyTopHudConfigSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OverrideTopHudConfigSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RemoveOverrideTopHudConfigSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EnableBottomHudSignal>().ToSingleton().CrossContext();
            // One CardDataMapper instance is bound as both CardDataProvider and CardDataSetter.
            // Data written through the setter is therefore read back by whatever injects the
            // provider.
            var mapper = new CardDataMapper();
            injectionBinder.Bind<CardDataProvider>().ToValue(mapper).CrossContext();
            // ICardDataProvider is a separate binding to its own singleton and does not share the
            // mapper instance above.
            injectionBinder.Bind<ICardDataProvider>().To<HeroesEditorCardDataProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<CardDataSetter>().ToValue(mapper).CrossContext();
            injectionBinder.Bind<CardDataLoaderAndMapper>().ToSingleton().CrossContext();
            injectionBinder.Bind<TargetIconViewFactory>().ToSingleton().CrossContext();
            injectionBinder.Bind<FacebookInfoProvider>().To<HardCodedFacebookInfoProvider>().ToSingleton().CrossContext();
            
            injectionBinder.Bind<TrackingConstants>().To<TrackingConstants>().ToSingleton().CrossContext();
            injectionBinder.Bind<UIBehaviorProgressTracker>().ToSingleton().CrossContext();
            injectionBinder.Bind<UIBehaviorProgressPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusSocialUserTracker>().ToSingleton().CrossContext();

            injectionBinder.Bind<TurnTimerConfigService>().ToSingleton().CrossContext();
            injectionBinder.Bind<TimeSinceLastActionTrackerInterface>().To<TimeSinceLastActionTracker>().ToSingleton().CrossContext();

            // The same signal type is mapped to ShowPlantHqUnlockNarrativeCommand in
            // BindApplicationCommandBindings, so dispatching this shared instance runs that
            // command.
            injectionBinder.Bind<ShowPlantNarrativeMomentSignal>().ToSingleton().CrossContext();

            // This binding has no CrossContext, unlike most above, so it is a singleton in this
            // context's binder only.
            injectionBinder.Bind<HeadQuartersViewLoadedSignal>().ToSingleton();


            // None of these builders or screens is a singleton, so each injection receives a fresh
            // object with no state left over from an earlier game or screen.
            injectionBinder.Bind<PVEGameLoadableScreenBuilder>().To<PVEGameLoadableScreenBuilder>();
            injectionBinder.Bind<PVEGameTestScreenBuilder>().To<PVEGameTestScreenBuilder>();
            injectionBinder.Bind<PVPScreenBuilder>().To<PVPScreenBuilder>();
            injectionBinder.Bind<GameScreen>().To<GameScreen>();

            injectionBinder.Bind<GameOverLoadableScreen>().To<GameOverLoadableScreen>();
            injectionBinder.Bind<CardRewardChoiceLoadableScreen>().To<CardRewardChoiceLoadableScreen>();
            injectionBinder.Bind<SingleCardRewardLoadableScreen>().To<SingleCardRewardLoadableScreen>();
            injectionBinder.Bind<RewardsLoadableScreen>().To<RewardsLoadableScreen>();

            // Both signals are singletons local to this context.
            // ShowWhateverIsAfterTheSplashScreenSignal also drives a command sequence bound below.
            injectionBinder.Bind<HideInitScreenSignal>().ToSingleton();
            injectionBinder.Bind<ShowWhateverIsAfterTheSplashScreenSignal>().ToSingleton();
            injectionBinder.Bind<PackOpeningOverlayLoadableScreen>().To<PackOpeningOverlayLoadableScreen>();
            
            // These game-start signals are cross-context singletons, so a dispatch from one
            // context reaches listeners that were added in another.
            injectionBinder.Bind<StartNewPvpGameSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<GameReadySignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<StartVersusScreenAnimationSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<FeatureTogglesInterface>().To<FeatureToggles>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusGameplayEvent>().ToSingleton().CrossContext();
            injectionBinder.Bind<CopernicusGameplayMatchmakingTracker>().ToSingleton();
            injectionBinder.Bind<StarRewardsScreenVisible>().ToSingleton();

            // One serialization platform, built around a BitSmasher instance, is created here and
            // shared as ISerializationPlatform across all contexts.
            var typeModel = new ModelSerializationPlatform(new global::BitSmasher());

            injectionBinder.Bind<ISerializationPlatform>()
                .ToValue(typeModel)
                .ToSingleton()
                .CrossContext();
            
            // The instantiator bindings are singletons without CrossContext, so they are visible
            // only to this context.
            injectionBinder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
            injectionBinder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton();
            injectionBinder.Bind<CardAssetsTask>().To<CardAssetsTask>();

            // The request tracker and the error-log data provider are both cross-context
            // singletons, so every context sees the same tracking state.
            injectionBinder.Bind<ILastWwwRequestTracker>().To<LastWwwRequestTracker>().ToSingleton().CrossContext();
            injectionBinder.Bind<WwwRequestErrorLogDataProvider>().To<WwwRequestErrorLogDataProvider>().ToSingleton().CrossContext();

            // The show and hide spinner signals are the shared instances that the screen-blocking
            // spinner command chains below also dispatch through.
            injectionBinder.Bind<ShowNetworkRequestSpinnerSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<HideNetworkRequestSpinnerSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<AchievementManager>().ToSingleton().CrossContext();
            injectionBinder.Bind<ViewConfigurator>().ToSingleton().CrossContext();
        }

        /// <summary>
        /// Each entry names the type to inject first and the component type to search for second.
        /// Only components actually attached to rootView receive a binding.
        /// </summary>
        private void BindComponents(GameObject rootView)
        {
            BindComponent<LevelLoader, UnityLevelLoader>(rootView);
            BindComponent<HeroesCopernicusComponent, HeroesCopernicusComponent>(rootView);
            BindComponent<HeroesGatsComponent, HeroesGatsComponent>(rootView);
            BindComponent<IHeroesSwrveComponent, HeroesSwrveComponent>(rootView);
            BindComponent<HeroesLocalNotificationComponent, HeroesLocalNotificationComponent>(rootView);
            BindComponent<HeroesQuestSettings, HeroesQuestSettingsComponent>(rootView);
            BindComponent<UnityEditorIdentityProviderComponent, UnityEditorIdentityProviderComponent>(rootView);
            BindComponent<InputNotifier, InputNotifierComponent>(rootView);
            BindComponent<AsyncScheduler, AsyncSchedulerComponent>(rootView);
            BindComponent<AutoGUISoundEventGenerator, AutoGUISoundEventGenerator>(rootView);
            BindComponent<CameraController, CameraController>(rootView);
            BindComponent<GatsConfig, HeroesGatsConfig>(rootView);
        }

        private void BindComponent<I, C>(GameObject rootView)
        {
            UnityEngine.Component component = rootView.GetComponent(typeof(C));
            if (null != component)
            {
                // ToValue binds the component object that already exists on the scene object
                // rather than creating one. CrossContext lets child contexts inject that same
                // component.
                injectionBinder.Bind(typeof(I)).ToValue(component).CrossContext();
            }
        }

        /// <summary>
        /// Pairs each view type with the mediator that the mediation binder attaches when a view of
        /// that type registers. The shared common mediator bindings are added last.
        /// </summary>
        private static void BindApplicationMediationBindings(IMediationBinder mediationBinder)
        {
            mediationBinder.Bind<OnlineRequiredForIdentityView>().To<OnlineRequiredForIdentityMediator>();
            mediationBinder.Bind<OnlineRequiredForIdentityReconciliationView>().To<OnlineRequiredForIdentityReconciliationMediator>();
            mediationBinder.Bind<OnlineRequiredForSocialFeaturesView>().To<OnlineRequiredForSocialFeaturesMediator>();
            mediationBinder.Bind<ScreenShaker>().To<ScreenShakerMediator>();
            mediationBinder.Bind<SplashScreenView>().To<SplashScreenViewMediator>();
            mediationBinder.Bind<InitScreenView>().To<InitScreenViewMediator>();
            mediationBinder.Bind<LandingScreenPlantHqView>().To<LandingScreenPlantHqViewMediator>();
            mediationBinder.Bind<LandingScreenZombiesHqView>().To<LandingScreenZombiesHqViewMediator>();
            mediationBinder.Bind<LandingScreenArenaView>().To<LandingScreenArenaViewMediator>();
            mediationBinder.Bind<FormattedCountDownTextUpdaterView>().To<FormattedCountDownTextUpdaterViewMediator>();

            mediationBinder.Bind<YouWonSummaryScreenView>().To<YouWonSummaryScreenViewMediator>();
            mediationBinder.Bind<EarnedAllSilverView>().To<EarnedAllSilverViewMediator>();
            mediationBinder.Bind<SingleRewardGameOverView>().To<SingleRewardGameOverViewMediator>();
            mediationBinder.Bind<CardRewardChoiceView>().To<CardRewardChoiceViewMediator>();
            mediationBinder.Bind<YouLostSummaryScreenView>().To<YouLostSummaryScreenViewMediator>();
            mediationBinder.Bind<StarRewardsScreenView>().To<StarRewardsScreenViewMediator>();

            mediationBinder.Bind<DeckNameScreenView>().To<DeckNameScreenViewMediator>();

            mediationBinder.Bind<CardBookView>().To<CardBookViewMediator>();
            mediationBinder.Bind<AlmanacCounterView>().To<AlmanacCounterViewMediator>();

            mediationBinder.Bind<AssetBundlesDownloadProgressView>().To<AssetBundlesDownloadProgressViewMediator>();

            mediationBinder.Bind<StoreButtonView>().To<StoreButtonViewMediator>();
            mediationBinder.Bind<QuestButtonView>().To<QuestButtonViewMediator>();

            mediationBinder.Bind<HudView>().To<HudViewMediator>();
            mediationBinder.Bind<BottomHudView>().To<BottomHudViewMediator>();

            mediationBinder.Bind<GemCounterView>().To<GemCounterViewMediator>();
            mediationBinder.Bind<SilverCounterView>().To<SilverCounterViewMediator>();

            mediationBinder.Bind<LandingScreenStoreTutorialView>().To<LandingScreenStoreTutorialViewMediator>();

            mediationBinder.Bind<PvpSummaryScreenView>().To<PvpSummaryScreenViewMediator>();

            mediationBinder.Bind<NavigationButtonView>().To<NavigationButtonViewMediator>();
            mediationBinder.Bind<PlantHqViewElement>().To<PlantHqViewElementMediator>();
            mediationBinder.Bind<LandingScreenHqOverlay>().To<LandingScreenHqOverlayMediator>();
            mediationBinder.Bind<PostGameProgressView>().To<PostGameProgressViewMediator>();
            mediationBinder.Bind<CheatsPerformanceMetricsView>().To<CheatsPerformanceMetricsViewMediator>();

            mediationBinder.Bind<NetworkRequestSpinnerView>().To<NetworkRequestSpinnerMediator>();


            mediationBinder.Bind<FatalErrorView>().To<FatalErrorViewMediator>();
            CommonMediationBindings.AddCommonBindings(mediationBinder);
        }

        /// <summary>
        /// Maps signals to commands. Chained To calls attach several commands to one signal. With
        /// InSequence they run one after another in the listed order. Chains without it, such as
        /// SetPveCommand followed by ShowPlantHeadQuartersCommand, use the command binder's
        /// default, non-sequence mode.
        /// </summary>
        private static void BindApplicationCommandBindings(ICommandBinder commandBinder)
        {
            commandBinder.Bind<FixupDecksSignal>().To<FixupDecksCommand>();
            commandBinder.Bind<NotifyGameOverFlowCoordinatorExtraScreenShownSignal>().To<NotifyGameOverFlowCoordinatorExtraScreenShownCommand>();
            commandBinder.Bind<NotifyGameOverFlowCoordinatorExtraScreenClosedSignal>().To<NotifyGameOverFlowCoordinatorExtraScreenClosedCommand>();
            commandBinder.Bind<ResetFunnelProgressSignal>().To<ResetFunnelProgressCommand>();
            commandBinder.Bind<ShowPlantNarrativeMomentSignal>().To<ShowPlantHqUnlockNarrativeCommand>();
            commandBinder.Bind<ShowPrologueNarrativeSignal>().To<ShowPrologueNarrativeCommand>();
            // ShowWhateverIsAfterTheSplashScreenCommand runs first, and the time-since-last-action
            // tracker is started only after it.
            commandBinder.Bind<ShowWhateverIsAfterTheSplashScreenSignal>().To<ShowWhateverIsAfterTheSplashScreenCommand>().To<StartTimeSinceLastActionTrackerCommand>().InSequence();
            commandBinder.Bind<ShowPlantHeadQuartersSignal>().To<SetPveCommand>().To<ShowPlantHeadQuartersCommand>();
            commandBinder.Bind<ShowZombieHeadQuartersSignal>().To<SetPveCommand>().To<ShowZombieHeadQuartersCommand>();
            commandBinder.Bind<NavigateToScreenSignal>().To<NavigateToScreenCommand>();
            // ShowPVPSignal reaches only the persona-name check. Setting PVP mode and showing the
            // PVP screen hang off the separate ShowPVPValidatedSignal.
            commandBinder.Bind<ShowPVPSignal>().To<VerifyPersonaNameSelectedForPVPCommand>();
            commandBinder.Bind<ShowPVPValidatedSignal>().To<SetPvpCommand>().To<ShowPvpCommand>();
            commandBinder.Bind<ShowGameSignal>().To<ShowGameCommand>().InSequence();
            commandBinder.Bind<FeatureTogglesLoadedSignal>().To<BindStoreTogglesCommand>();

            // The current context is destroyed before the previous level is shown; InSequence
            // keeps that order.
            commandBinder.Bind<ShowPreviousLevelSignal>().To<DestroyCurrentContextCommand>().To<ShowPreviousLevelCommand>().InSequence();
            // Deck selection and hero selection are finalized before matchmaking is shown, but
            // this chain is not marked InSequence.
            commandBinder.Bind<ShowMatchMakingSignal>().To<FinalizeDeckSelectionCommand>().To<FinalizeHeroSelectionCommand>().To<ShowMatchmakingCommand>();
            commandBinder.Bind<SendMatchmakingRequestSignal>().To<MatchmakingStartCommand>();
            // Opponent data is initialized before the versus screen is shown, and ShowGameCommand
            // runs only after both have run.
            commandBinder.Bind<ShowVersusScreenSignal>().To<InitializeOpponentDataCommand>().To<ShowVersusScreenCommand>().To<ShowGameCommand>().InSequence();
            commandBinder.Bind<NodeSelectedForPlaySignal>().To<LoadScreenForNodeCommand>();

            // Each screen-blocking signal runs its own command and then the general spinner
            // command of the same kind, so blocking and spinner state change together.
            commandBinder.Bind<ShowScreenBlockingNetworkRequestSpinnerSignal>().To<ShowScreenBlockingNetworkRequestSpinnerCommand>().To<ShowNetworkRequestSpinnerCommand>();
            commandBinder.Bind<HideScreenBlockingNetworkRequestSpinnerSignal>().To<HideScreenBlockingNetworkRequestSpinnerCommand>().To<HideNetworkRequestSpinnerCommand>();
        }
        

        /// <summary>
        /// The start signal is resolved through injectionBinder, so it is the bound AppStartSignal
        /// instance. A binding for AppStartSignal must therefore exist when this is called.
        /// </summary>
        protected override Signal GetStartSignal()
        {
            return injectionBinder.GetInstance<AppStartSignal>();
        }

        public enum AppRootBindingNames
        {
            ResourceLoader
        }

        public enum RemoteServiceType
        {
            FakeLocal,
            Remote
        }
    }
}
