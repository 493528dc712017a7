/*
 * Registers the quest feature with the StrangeIoC context. BindInjections sets up the shared
 * services, signals, holders and persisters. BindMediators pairs quest views with their mediators.
 * BindCommands maps each quest signal to the command, or the chain of commands, its dispatch runs.
 * Most injections are singletons marked CrossContext, so other contexts receive the same
 * instances.
 */
using BravoNor.Application;
using BravoNor.AgeGate;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Data;
using BravoNor.CopernicusEvents;
using BravoNor.Crafting;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Progression;
using BravoNor.Store;
using BravoNor.UI;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.command.api;

namespace BravoNor.Quests
{
    public class QuestsBinder : MvcsContextBinder
    {
        /// <summary>
        /// Returns a new binder on each call; no instance is cached.
        /// </summary>
        public static QuestsBinder GetInstance()
        {
            return new QuestsBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<QuestDataService>().To<JsonQuestDataService>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestProvider>().To<QuestProviderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestWebRedeemer>().ToSingleton().CrossContext();

            injectionBinder.Bind<NewQuestAvailableSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<TurnInPendingQuestsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<RecordQuestProgressSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestCompletedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AutoBuildDeckQuestSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SaveTeamQuestSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<EditPowerQuestSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestAvailabilityUpdatedSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestPopupAnimationQueue>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestPopupAnimationQueueCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<DoGameOverQuestFlowSignal>().ToSingleton().CrossContext();
            // Unlike its neighbours, this signal is not CrossContext, so it exists only in the
            // context this binder configures.
            injectionBinder.Bind<QuestScreenIsVisibleSignal>().ToSingleton();
            injectionBinder.Bind<CheckQuestCompletionSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<JsonFeatureUnlockQuestDataService>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestProgressProvider>().To<QuestProgressProviderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestUtils>().ToSingleton().CrossContext();
            injectionBinder.Bind<FeatureUnlockUtils>().To<UserBasedFeatureUnlockUtils>().ToSingleton().CrossContext();
            injectionBinder.Bind<ToastMessageAndImageNameDecider>().ToSingleton().CrossContext();
            // Context-local singleton; ToastMessageAndImageNameDecider hands out this instance for
            // every toast.
            injectionBinder.Bind<FeatureUnlockToastArgumentSetter>().ToSingleton();
            injectionBinder.Bind<SyncQuestsSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<SyncQuestProgressSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestAchievementMonitor>().ToSingleton().CrossContext();
            // The persisters and holders below are singletons, so the load, record and sync
            // commands all share one in-memory progress and one set of persisters.
            injectionBinder.Bind<LocalQuestProgressPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocalQuestProgressDeltaPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<LocalQuestProgressSyncPersister>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestProgressHolder>().To<QuestProgressHolderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestProgressDeltaHolder>().To<QuestProgressDeltaHolderImpl>().ToSingleton().CrossContext();
            injectionBinder.Bind<QuestProgressDtoTranslator>().ToSingleton().CrossContext();

            // Bound without ToSingleton, so each injection gets a new screen object. Prefab paths
            // added by one toast command are not carried into the next.
            injectionBinder.Bind<FeatureUnlockToastLoadableScreen>().To<FeatureUnlockToastLoadableScreen>();
        }

        public override void BindMediators(IMediationBinder mediationBinder)
        {
            mediationBinder.Bind<QuestScreenView>().To<QuestScreenViewMediator>();
            mediationBinder.Bind<QuestPopupView>().To<QuestPopupViewMediator>();
            mediationBinder.Bind<QuestFeaturedSkuScreenView>().To<QuestFeaturedSkuScreenViewMediator>();
            mediationBinder.Bind<FeatureUnlockToastScreenView>().To<FeatureUnlockToastScreenMediator>();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            commandBinder.Bind<CheckQuestCompletionSignal>().To<CheckQuestCompletionCommand>();
            commandBinder.Bind<TurnInPendingQuestsSignal>().To<TurnInPendingQuestsCommand>();
            commandBinder.Bind<RecordQuestProgressSignal>().To<RecordQuestProgressCommand>();
            // Both commands run for one dispatch: the completion popup is queued, and achievement
            // unlocks are checked.
            commandBinder.Bind<QuestCompletedSignal>().To<ShowQuestCompletePopupCommand>().To<CheckQuestAchievementUnlockedCommand>();
            commandBinder.Bind<QuestProgressedSignal>().To<ShowQuestProgressedPopupCommand>();
            commandBinder.Bind<NewQuestAvailableSignal>().To<ShowNewQuestPopupCommand>();

            commandBinder.Bind<CheatCompleteQuestSignal>().To<CheatCompleteQuestCommand>();

            commandBinder.Bind<ProgressCraftingQuestSignal>().To<CheckCraftingQuestsCommand>();
            // One generic command handles all three out-of-game actions. Each binding closes it
            // over its own event config type.
            commandBinder.Bind<AutoBuildDeckQuestSignal>().To<CheckOutOfGameQuestCommand<AutoBuildDeckQuestEventConfig>>();
            commandBinder.Bind<SaveTeamQuestSignal>().To<CheckOutOfGameQuestCommand<SaveTeamQuestEventConfig>>();
            commandBinder.Bind<EditPowerQuestSignal>().To<CheckOutOfGameQuestCommand<EditPowersQuestEventConfig>>();

            commandBinder.Bind<ShowQuestPopupsSignal>().To<ShowQuestPopupsCommand>();
            commandBinder.Bind<ShowQuestScreenSignal>().To<ShowQuestScreenCommand>();
            commandBinder.Bind<SyncQuestsSignal>().To<SyncAvailableQuestsCommand>();
            commandBinder.Bind<SyncQuestProgressSignal>().To<SyncQuestProgressCommand>();

            commandBinder.Bind<DebugResetQuestsSignal>().To<DebugResetQuestsCommand>();
            commandBinder.Bind<DebugSetQuestLinearProgressionSignal>().To<DebugSetQuestLinearProgressionCommand>();

            // The game-over flow, bound in this order: show an empty overlay, check all active
            // quests for completion, turn in pending quests, then play the popup queue those steps
            // may have filled.
            commandBinder.Bind<DoGameOverQuestFlowSignal>().To<ShowEmptyOverlayCommand>().To<CheckAllActiveQuestCompletionCommand>().To<TurnInPendingQuestsCommand>().To<ShowQuestPopupsCommand>();
            // When the popup queue finishes, the game-over flow coordinator is told the quest
            // popups are done.
            commandBinder.Bind<QuestPopupAnimationQueueCompleteSignal>().To<NotifyGameOverFlowCoordinatorQuestPopupsDoneCommand>();
        }
    }
}
