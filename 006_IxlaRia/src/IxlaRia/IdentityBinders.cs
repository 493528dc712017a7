using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	/// <summary>
	/// The identity's signals, shared as singletons so the app and the controllers hear the same
	/// dispatches: persona conflicts and their reconciliation (the reconciliation screens and the
	/// commands that start it and settle the SDK's conflict), the identity settings screen, and
	/// the presence states the app adds.
	/// </summary>
	public class IdentityBinders : BinderHelper
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<PersonaConflictSignal>().ToSingleton();
			injectionBinder.Bind<ReconcilePersonaConflictSignal>().ToSingleton();
			injectionBinder.Bind<ReconcilePersonaConflictDueToGameCenterSignal>().ToSingleton();
			injectionBinder.Bind<OnAllowIdentityReconciliationScreenSignal>().ToSingleton();
			injectionBinder.Bind<FakeIdentityConflictSignal>().ToSingleton();
			injectionBinder.Bind<ResolveIdentityConflictSignal>().ToSingleton();
			injectionBinder.Bind<StartFetchDataForIdentityReconciliationSignal>().ToSingleton();
			injectionBinder.Bind<OnCompleteFetchDataForIdentityReconciliationSignal>().ToSingleton();
			injectionBinder.Bind<IdentityReconciliationScreenDisplayedSignal>().ToSingleton();
			injectionBinder.Bind<IdentityConflictScreenBlockingDialogDismissedSignal>().ToSingleton();
			injectionBinder.Bind<ConflictResolveWithIdentityChangeSignal>().ToSingleton();
			injectionBinder.Bind<ConflictResolveWithoutIdentityChangeSignal>().ToSingleton();
			injectionBinder.Bind<TriggerSoftRestartSignal>().ToSingleton();
			injectionBinder.Bind<ShowIdentitySettingsScreenSignal>().ToSingleton();
			injectionBinder.Bind<AddCustomPresenceSignal>().ToSingleton();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<IdentityReconciliationMenuView>().To<IdentityReconciliationMenuMediator>();
			mediationBinder.Bind<IdentityReconciliationEntryView>().To<IdentityReconciliationEntryMediator>();
			mediationBinder.Bind<IdentityReconciliationConfirmationMenuView>().To<IdentityReconciliationConfirmationMenuMediator>();
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<AddCustomPresenceSignal>().To<AddCustomPresenceCommand>();
			commandBinder.Bind<ReconcilePersonaConflictSignal>().To<ReconcilePersonaConflictCommand>();
			commandBinder.Bind<ResolveIdentityConflictSignal>().To<ResolveIdentityConflictCommand>();
		}
	}
}
