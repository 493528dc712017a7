/*
 * Registers PvP injections, mediators and commands on a StrangeIoC context. Most signals and
 * services are bound as singletons so that everyone who injects them shares one instance.
 * CrossContext makes those bindings visible to other contexts as well. BindInjections also calls
 * two private helpers and two external binders that work on the raw injector. BindCommands ties
 * three signals to commands, so dispatching those signals runs the commands.
 */
using BravoNor.Common;
using strange.extensions.injector.api;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using BravoNor.GameOver;
using strange.extensions.mediation.api;
using BravoNor.CopernicusEvents;
using BravoNor.Progression;
using BravoNor.VersusScreen;
using Assets.Scripts.Common;

namespace BravoNor.Application
{
	/// <summary>
	/// Binds all necessary pvp dependencies to a context.
	/// </summary>
	public class PvpBinder : MvcsContextBinder
	{
		/// <summary>
		/// Returns a new binder on each call; the binder itself keeps no state.
		/// </summary>
		public static PvpBinder GetInstance()
		{
			return new PvpBinder();
		}
		
		/// <summary>
		/// Bindings without To map a type to itself. Bindings without ToSingleton give a new
		/// instance per injection under StrangeIoC's default.
		/// </summary>
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<PvpDebugEntrySetBuilder>().ToSingleton();
			injectionBinder.Bind<GameErrorMessageFactory>().To<GameErrorMessageFactory>().CrossContext();
			BindWithCrossContextForCopernicusTracking(injectionBinder);
			injectionBinder.Bind<Pinger>().To<AsynchPinger>().CrossContext();
			injectionBinder.Bind<PingSender>().To<WebRequestPingSender>().CrossContext();
			injectionBinder.Bind<MatchmakingErrorSignal>().ToSingleton();
			injectionBinder.Bind<MatchMakingWaitingSignal>().ToSingleton();
			
			// No ToSingleton is set, so each injection point receives its own handler instance.
			injectionBinder.Bind<MatchmakingStateUpdateHandler>().To<UnityMatchmakingStateUpdateHandler>();
			// This state machine is shared only inside this context, because the binding has no
			// CrossContext.
			injectionBinder.Bind<BasicStateMachine<Cancelable>>().To<BasicStateMachine<Cancelable>>().ToSingleton();
			injectionBinder.Bind<PvpModel>().To<PvpModel>().CrossContext().ToSingleton();
			injectionBinder.Bind<ServerRequestErrorLogger>().To<UnityServerRequestErrorLogger>().CrossContext().ToSingleton();

			injectionBinder.Bind<PvpSelectionPersister>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpModeSelectScreen>().To<PvpModeSelectScreen>();
			injectionBinder.Bind<PvpDataPersister>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpDataService>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRewardsService>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRankConfigService>().ToSingleton().CrossContext();
			injectionBinder.Bind<TierDataProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRankStarProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRankFrameProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRankIconProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRankViewDataProvider>().ToSingleton().CrossContext();
			// This is a singleton, but it is not visible to other contexts, unlike the rank
			// providers above it.
			injectionBinder.Bind<PvpModePlayButtonStateProvider>().ToSingleton();
			injectionBinder.Bind<PvpSamplingKeyProvider>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpRetryParametersFactory>().To<UnityPvpRetryParametersFactory>().ToSingleton().CrossContext();

			// Binds the opponent-name signal and its validator as shared cross-context singletons.
			BindRankedVersusScreenDependencies(injectionBinder);
			
			injectionBinder.Bind<PingStatsSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvPMatchProgressTracker>().ToSingleton().CrossContext();
			injectionBinder.Bind<PvpDataChangedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<MatchmakingViewDismissedAfterErrorSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<WinGameWebResponseReceivedSignal>().ToSingleton().CrossContext();

			// These binders receive the injector rather than the binding wrapper.
			MatchmakingClientBinder.BindDependencies(injectionBinder.injector);
			PvpServerCommunicationBinder.BindDependencies(injectionBinder.injector);

		}
		
		/// <summary>
		/// Both of these signals need to be bound in the cross context, since the signals are dispatched differently for unity and copernicus
		/// </summary>
		/// <param name="injectionBinder"></param>
		static void BindWithCrossContextForCopernicusTracking(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<MatchmakingStartSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<MatchmakingCompleteSignal>().ToSingleton().CrossContext();
		}
		
		private static void BindRankedVersusScreenDependencies(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<OpponentDisplayNameValidatedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<VersusScreenNameValidator>().ToSingleton().CrossContext();
		}

		/// <summary>
		/// Each view type gets its paired mediator when an instance of that view registers with the
		/// context.
		/// </summary>
		public override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<MatchmakingView>().To<MatchmakingViewMediator>();
			mediationBinder.Bind<PvpModeSelectView>().To<PvpModeSelectViewMediator>();
			mediationBinder.Bind<PvpFactionSelectView>().To<PvpFactionSelectViewMediator>();
		}

		/// <summary>
		/// MatchmakingStartSignal and PingStatsSignal are also bound as cross-context singletons
		/// above, so the commands run whenever those shared instances dispatch.
		/// </summary>
		public override void BindCommands(strange.extensions.command.api.ICommandBinder commandBinder)
		{
			commandBinder.Bind<MatchmakingStartSignal>().To<MatchmakingStartCommand>();
			commandBinder.Bind<MatchmakingDismissedSignal>().To<MatchMakingDismissedCommand>();
			commandBinder.Bind<PingStatsSignal>().To<PingStatsReporterCommand>();
		}
	}
}
