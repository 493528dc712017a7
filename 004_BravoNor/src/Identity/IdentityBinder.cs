/*
 * Registers the identity feature's dependencies and its signal-to-command wiring with StrangeIoC.
 * BindInjections maps service interfaces to concrete singletons shared across contexts. It also
 * registers the sync signals as singletons, so the signal instance one class dispatches is the one
 * another class listens to. BindCommands then attaches commands to signals, so that dispatching a
 * signal runs them. Several online-required signals first hide the network request spinner and
 * then show a screen, and a new user signal runs two initialization commands.
 */
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using BravoNor.Application;
using BravoNor.Multiplayer.Identity;
using BravoNor.Engine.Utilities;
using BravoNor.NetworkRequest;
using BravoNor.Social;

namespace BravoNor.Identity
{
	/// <summary>
	/// Binder for the Identity feature.
	/// </summary>
	public class IdentityBinder : MvcsContextBinder
	{
		public IdentityBinder() : base() {}

		/// <summary>
		/// The new modifier hides the base class's GetInstance, and each call builds a fresh binder
		/// rather than returning a shared one.
		/// </summary>
		public new static IdentityBinder GetInstance() {
			return new IdentityBinder();
		}

		public override void BindInjections(IInjectionBinder injectionBinder) {
			// Both interface keys resolve to one NimbleIdentityFinderService singleton, so code
			// injecting either type gets the same object and state.
			injectionBinder.Bind<IdentityFinderService>().Bind<AuthTokenProvider>()
				.To<NimbleIdentityFinderService>().ToSingleton().CrossContext();

			// IdentityProvider is bound to itself, and requests for AuthedIdentityProvider are
			// served from that same instance.
			injectionBinder.Bind<IdentityProvider>().Bind<AuthedIdentityProvider>()
				.To<IdentityProvider>().ToSingleton().CrossContext();

			// Conflict management and conflict resolution share one NimbleIdentityConflictManager
			// instance.
			injectionBinder.Bind<IdentityConflictManager>().Bind<IdentityConflictResolver>()
				.To<NimbleIdentityConflictManager>().ToSingleton().CrossContext();

			injectionBinder.Bind<PlayerDataStoreLocator>().To<PlayerDataStoreLocator>()
				.ToSingleton().CrossContext();

			// The user service, persisters and delta holder are single shared instances, and
			// CrossContext makes them injectable from other contexts too.
			injectionBinder.Bind<UserService>().To<LocalUserService>().ToSingleton().CrossContext();
			injectionBinder.Bind<UserPersister>().To<UserPersister>().ToSingleton().CrossContext();
			injectionBinder.Bind<UserSyncPersister>().To<UserSyncPersister>().ToSingleton().CrossContext();
			injectionBinder.Bind<UserDeltaPersister>().To<UserDeltaPersister>().ToSingleton().CrossContext();
			injectionBinder.Bind<UserDeltaHolder>().To<UserDeltaHolder>().ToSingleton().CrossContext();

			// With no To, the binding uses UserMigrationUtil itself as the concrete type.
			injectionBinder.Bind<UserMigrationUtil>().ToSingleton().CrossContext();

			// This system doesn't like to be bound as a singleton. Don't do it.
			injectionBinder.Bind<NimbleNexus>().To<IxlaRia.NimbleNexusWrapper>();

			// Sync signals are bound as injectable singletons so that the instance a class
			// dispatches is the one BindCommands hooks commands onto.
			injectionBinder.Bind<ISyncCoordinator>().To<ServerSyncCoordinator>().ToSingleton().CrossContext();
			injectionBinder.Bind<ServerSyncSet>().To<ServerSyncSet>().ToSingleton().CrossContext();
			injectionBinder.Bind<SyncDataCompleteSignal>().To<SyncDataCompleteSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<PeriodicServerDataSyncer>().To<PeriodicServerDataSyncer>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnlineRequiredForServerSyncSignal>().To<OnlineRequiredForServerSyncSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SyncUserSignal>().To<SyncUserSignal>().ToSingleton().CrossContext();

			injectionBinder.Bind<SyncPlayerInventorySignal>().To<SyncPlayerInventorySignal>()
				.ToSingleton().CrossContext();
			injectionBinder.Bind<SyncPvPSignal>().To<SyncPvPSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SyncDecksSignal>().To<SyncDecksSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SyncPurchaseHistorySignal>().To<SyncPurchaseHistorySignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnLookUpDataForIdentityReconciliationCompletedSignal>().To<OnLookUpDataForIdentityReconciliationCompletedSignal>()
				.ToSingleton().CrossContext();
		}
		public override void BindCommands(ICommandBinder commandBinder) {
			
			commandBinder.Bind<SyncPlayerInventorySignal>()
				.To<Inventory.SyncPlayerInventoryCommand>();
			commandBinder.Bind<SyncPvPSignal>()
				.To<PVP.SyncPvpDataCommand>();
			commandBinder.Bind<SyncUserSignal>()
				.To<SyncUserCommand>();

			// In each of these online-required bindings, spinner hiding is listed before the
			// screen command, so the spinner is dismissed within the same dispatch.
			commandBinder.Bind<OnlineRequiredForServerSyncSignal>()
				.To<HideNetworkRequestSpinnerCommand>()
				.To<OnlineRequiredForServerSyncCommand>();

			commandBinder.Bind<OnlineRequiredForIdentitySignal>()
				.To<HideNetworkRequestSpinnerCommand>()
				.To<ShowOnlineRequiredForIdentityScreenCommand>();

			commandBinder.Bind<OnlineRequiredForIdentityReconciliationSignal>()
				.To<HideNetworkRequestSpinnerCommand>()
				.To<ShowOnlineRequiredForIdentityReconciliationCommand>();

			commandBinder.Bind<OnlineRequiredForSocialFeaturesSignal>()
				.To<HideNetworkRequestSpinnerCommand>()
				.To<ShowOnlineRequiredForSocialFeaturesCommand>();

			commandBinder.Bind<TryFindIdentitySignal>()
				.To<TryFindIdentityCommand>();

			commandBinder.Bind<IdentityChangedSignal>()
				.To<IdentityChangedCommand>();

			// Dispatching NewUserSignal runs both commands; InitializeNewPlayerInventoryCommand
			// dispatches it when the local inventory has no cards.
			commandBinder.Bind<NewUserSignal>()
				.To<Inventory.InitializeNewUserInventoryCommand>()
				.To<Inventory.InitializePveEloCommand>();

			commandBinder.Bind<LookUpDataForIdentityReconciliationSignal>().To<LookUpDataForIdentityReconciliationCommand>();
		}
	}
}
