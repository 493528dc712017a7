/*
 * Wires the Social module into the context in three parts: injection bindings for its services,
 * signals and models, mediators for its views, and mappings from signals to commands. Bindings
 * marked CrossContext are shared with other contexts, while bindings with only ToSingleton give
 * one instance within this context. The two converter bindings have no ToSingleton, so the
 * injector creates a new converter for each injection. GetInstance returns a new binder on each
 * call.
 */
using BravoNor.Application;
using BravoNor.PVP;
using BravoNor.Cheats;
using BravoNor.Identity;
using strange.extensions.mediation.api;
using strange.extensions.injector.api;
using strange.extensions.command.api;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
	public class SocialBinder : MvcsContextBinder
	{
		public static SocialBinder GetInstance()
		{
			return new SocialBinder();
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<SocialService>().To<HeroesSocialService>().ToSingleton();
			// The lost and restored signals are bound as singletons further down, so the instances
			// this monitor dispatches are the same ones mapped to handler commands in
			// BindCommands.
			injectionBinder.Bind<INetworkMonitorService>().To<SocialNetworkMonitorService>().ToSingleton();
			injectionBinder.Bind<OnChatMessageSignal>().ToSingleton();
			injectionBinder.Bind<HeroesPresence>().ToSingleton();
			injectionBinder.Bind<IFriendRankDataConverter>().To<FriendRankDataConverter>().CrossContext();
			injectionBinder.Bind<IFriendRankDataDtoConverter>().To<FriendRankDataDtoConverter>().CrossContext();
			injectionBinder.Bind<IFriendsRankService>().To<FriendsRankService>().ToSingleton().CrossContext();
			injectionBinder.Bind<FriendRankJsonDataService>().ToSingleton().CrossContext();
			injectionBinder.Bind<UpdateFriendsRankListSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnUpdateFriendsRankListCompleteSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SocialTelemetryService>().ToSingleton().CrossContext();
			injectionBinder.Bind<SocialLoginStatusChangedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SocialIdentityReconciliationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<SocialAccountSelectionSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<NetworkLostSignal>().ToSingleton();
			injectionBinder.Bind<NetworkRestoredSignal>().ToSingleton();
			// One instance is shared across contexts, so every command that injects it, such as
			// SetPresenceStatusCommand, reads the same OverrideSet flag and stored key.
			injectionBinder.Bind<SocialPresenceOverrideModel>().ToSingleton().CrossContext();

			// Adds the throttle cheat binding for the Social category through the shared helper.
			ThrottleCheatBinder.BindThrottleCheat(injectionBinder, ThrottleCheats.Social, false);
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
			mediationBinder.Bind<ChatHudIconView>().To<ChatHudIconViewMediator>();
			mediationBinder.Bind<ChallengeHoldingTankView>().To<ChallengeHoldingTankMediator>();
			mediationBinder.Bind<ManualChallengeView>().To<ManualChallengeMediator>();
			mediationBinder.Bind<InitialLoginPromptView>().To<InitialLoginPromptMediator>();
			mediationBinder.Bind<SocialNameDisplayView>().To<SocialNameDisplayMediator>();
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<UpdateFriendsRankListSignal>().To<UpdateFriendsRankListCommand>();
			commandBinder.Bind<ShowPersonaNameSelectorSignal>().To<ShowPersonaNameSelectorCommand>();
			commandBinder.Bind<StartChallengeGameSignal>().To<StartChallengeGameCommand>();
			commandBinder.Bind<ShowManualChallengeScreenSignal>().To<ShowManualChallengeScreenCommand>();
			commandBinder.Bind<SetPresenceStatusSignal>().To<SetPresenceStatusCommand>();
			commandBinder.Bind<SetPresenceOverrideSignal>().To<SetPresenceOverrideCommand>();
			commandBinder.Bind<ClearPresenceOverrideSignal>().To<ClearPresenceOverrideCommand>();
			// The signal's Action payload is injected into ShowInitialLoginPromptCommand as
			// OnPromptHandledAction.
			commandBinder.Bind<ShowInitialLoginPromptSignal>().To<ShowInitialLoginPromptCommand>();
			// Each change of network state detected by SocialNetworkMonitorService's polling loop
			// runs the matching Social handler command.
			commandBinder.Bind<NetworkLostSignal>().To<SocialHandleNetworkLostCommand>();
			commandBinder.Bind<NetworkRestoredSignal>().To<SocialHandleNetworkRestoredCommand>();
		}
	}
}
