/*
 * Wires the game-over flow into the dependency injection context in three passes. Services and
 * signals are bound as cross-context singletons, so every context that injects one shares the same
 * instance; signals are then mapped to the commands that run on dispatch; finally two rewards
 * views are paired with their mediators. Screens advance through these command bindings: for
 * example, CardRewardingCompleteSignal, dispatched by CardRewardChoiceViewMediator, is mapped here
 * to ShowWhatsAfterGameOverRewardScreenCommand, so finishing the card choice runs that command.
 */
using BravoNor.CopernicusEvents;
using BravoNor.Game;
using BravoNor.Common;
using BravoNor.CardInspection;
using BravoNor.Quests;
using BravoNor.Application;
using BravoNor.PVP;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using BravoNor.Engine.Data;

namespace BravoNor.GameOver
{
	public class GameOverFlowBinder : MvcsContextBinder
	{

		/// <summary>
		/// Returns a new binder on each call rather than a cached one.
		/// </summary>
		public static MvcsContextBinder GetInstance()
		{
			return new GameOverFlowBinder();
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			// Abstract types bound to client implementations, so consumers inject the abstraction
			// and receive the client version.
			injectionBinder.Bind<GameOverFlowCoordinator>().To<GameOverFlowCoordinatorImpl>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameOverRewardsGenerator>().To<ClientGameOverRewardsGenerator>().ToSingleton().CrossContext();
			injectionBinder.Bind<GameOverRewardsPersister>().To<ClientGameOverRewardsPersister>().ToSingleton().CrossContext();
			// Signals need a single shared instance so that dispatchers and listeners in different
			// contexts meet on the same object.
			injectionBinder.Bind<NotifyGameOverFlowCoordinatorExtraScreenShownSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<NotifyGameOverFlowCoordinatorExtraScreenClosedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PlayNextBattleSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PlayPveBattleAgainSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ConcedForPlayerSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowGameWonLossScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowPostGameFinalScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowFeatureUnlockToastScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowCardRewardChoiceScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowSingleCardRewardSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowGameOverRewardsScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowGameOverRewardsPremiumScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowStarRewardsScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowNoMoreSilverRewardsScreenSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<RecordCardRewardChoiceSelectionSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<RecordRankedPvpStarsEarnedSignal>().ToSingleton().CrossContext();
			// Bound to itself as a singleton; EarnedAllSilverViewMediator injects this shared
			// instance.
			injectionBinder.Bind<RewardsCoordinator>().ToSingleton().CrossContext();
			injectionBinder.Bind<ShowRewardedPacksSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SyncAfterGameSignal>().ToSingleton().CrossContext();
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			// Each dispatch of a bound signal creates and runs its mapped command.
			commandBinder.Bind<ShowRewardedPacksSignal>().To<ShowRewardedPacksCommand>();
			commandBinder.Bind<ShowGameWonLossScreenSignal>().To<ShowGameWonLossScreenCommand>();
			commandBinder.Bind<YouWonLostScreenDismissedSignal>().To<ShowWhatsAfterGameOverScreenFinishesAnimatingCommand>();
			// Dispatched both after a card is claimed and when fewer than two cards are offered.
			commandBinder.Bind<CardRewardingCompleteSignal>().To<ShowWhatsAfterGameOverRewardScreenCommand>();
			commandBinder.Bind<ShowPostGameFinalScreenSignal>().To<ShowPostGameFinalScreenCommand>();
			commandBinder.Bind<ShowFeatureUnlockToastScreenSignal>().To<ShowFeatureUnlockToastScreenCommand>();
			commandBinder.Bind<ShowCardRewardChoiceScreenSignal>().To<ShowCardRewardChoiceScreenCommand>();
			commandBinder.Bind<ShowSingleCardRewardSignal>().To<ShowSingleCardRewardScreenCommand>();
			commandBinder.Bind<ShowStarRewardsScreenSignal>().To<ShowStarRewardsScreenCommand>();
			commandBinder.Bind<ShowGameOverRewardsScreenSignal>().To<ShowGameOverRewardsScreenCommand>();
			commandBinder.Bind<ShowGameOverRewardsPremiumScreenSignal>().To<ShowGameOverRewardsPremiumScreenCommand>();
			commandBinder.Bind<ShowNoMoreSilverRewardsScreenSignal>().To<ShowNoMoreSilverRewardsScreenCommand>();
			commandBinder.Bind<PlayNextBattleSignal>().To<PlayNextBattleCommand>();
			commandBinder.Bind<PlayPveBattleAgainSignal>().To<ReplayPveGameCommand>();
			commandBinder.Bind<StartNewPvpGameSignal>().To<StartNewPvpGameCommand>();
			commandBinder.Bind<SyncAfterGameSignal>().To<SyncAfterGameCommand>();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
			// Each instance of these views gets its mediator created when the view registers.
			mediationBinder.Bind<GameOverRewardsView>().To<GameOverRewardsViewMediator>();
			mediationBinder.Bind<GameOverPackRewardsView>().To<GameOverPackRewardsViewMediator>();
		}
	}
}
