/*
 * Registers the progression context's bindings: services, persisters and trackers, two view
 * mediators and one signal command. Most services are ToSingleton and CrossContext, so every
 * context shares one instance of each. Bindings without ToSingleton give each injection a fresh
 * instance. ProgressionScreenPlayButtonStateProvider is a singleton in this context only.
 * GetInstance returns a new binder on every call.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Game;
using BravoNor.GameOver;
using BravoNor.HeadQuarters;
using BravoNor.ProgressionScreen;
using BravoNor.UI;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace BravoNor.Progression
{
    public class ProgressionBinder : MvcsContextBinder
    {
        public static ProgressionBinder GetInstance()
        {
            return new ProgressionBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            // Abstract service types are mapped to concrete implementations here, for example
            // UnityProgressionDataService for ProgressionDataService.
            injectionBinder.Bind<ProgressionDataService>().To<UnityProgressionDataService>().ToSingleton().CrossContext();
            // Without ToSingleton, every injection gets its own persister.
            injectionBinder.Bind<LocalPvEProgressPersister>().To<LocalPvEProgressPersister>();
            // This is the user-tag tracker that MigratePveProgressToUserTagsCommand replays local
            // progress into.
            injectionBinder.Bind<PvEProgressTracker>().To<UserTagPveProgressTracker>().ToSingleton().CrossContext();
            // One shared FunnelProgressTracker means every funnel command and the focus handlers
            // work on the same stopwatch state.
            injectionBinder.Bind <FunnelProgressTracker > ().ToSingleton().CrossContext();
            injectionBinder.Bind<FunnelProgressPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<ProgressionUtility>().To<ProgressionUtilityImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<ProgressionNavigationStack>().ToSingleton().CrossContext();
            injectionBinder.Bind<ProgressionNavigationModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<NodeDataService>().To<JsonNodeDataService>().ToSingleton().CrossContext();
            // This binding is CrossContext but not ToSingleton, so each injection still builds a
            // new grabber.
            injectionBinder.Bind<CurrentNodeConfigGrabber>().To<GameConfigCurrentNodeConfigGrabber>().CrossContext();
            injectionBinder.Bind<NodeCardRewardsFactory>().To<PostGameConfigCardsNodeCardsRewardsFactory>().ToSingleton().CrossContext();

            injectionBinder.Bind<ProgressionLoadableScreen>().To<ProgressionLoadableScreen>();
            // This is a singleton but not CrossContext, so it is shared only inside this context.
            injectionBinder.Bind<ProgressionScreenPlayButtonStateProvider>().ToSingleton();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            // Strange creates these mediators when the matching views are registered.
            mediationBinder.Bind<ProgressionMapView>().To<ProgressionMapViewMediator>();
            mediationBinder.Bind<ProgressionScreenView>().To<ProgressionScreenViewMediator>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Each dispatch of this signal runs a new ShowWhatsAfterProgressionScreenCommand.
            commandBinder.Bind<ShowWhatsAfterProgressionScreenSignal>().To<ShowWhatsAfterProgressionScreenCommand>();
        }
    }
}
