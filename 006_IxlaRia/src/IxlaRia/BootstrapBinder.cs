/*
 * Registers the bootstrap wiring for the injection context: one shared BootstrapController and
 * three signals as singletons, plus a map from signals to the commands they run. Social setup runs
 * as a chain. StartSocialFlowSignal and each later connected signal first run
 * BootstrapComponentConnectedCommand to reset the retry backoff, then the setup command for the
 * next service. The chain ends when FriendNotificationsConnectedSignal runs BootstrapDoneCommand.
 * Each service's failed signal and retry signal maps to one command of its own.
 */
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using strange.extensions.context.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class BootstrapBinder : BinderHelper 
	{
        public BootstrapBinder() 
		{
		}
		
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			// A singleton, so every command injected with the controller shares one retry counter,
			// one wait time and one connecting flag.
			injectionBinder.Bind<BootstrapController>().ToSingleton();
			injectionBinder.Bind<OnNimbleInitializeInvokedSignal>().ToSingleton();
			injectionBinder.Bind<OnNimbleInitializeFailedWithoutIdentitySignal>().ToSingleton();
			injectionBinder.Bind<NimbleNexusReadySignal>().ToSingleton();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
		}

		
		public override void BindCommands(ICommandBinder commandBinder)
		{
			// InSequence runs the listed commands one after another, so BootstrapInitiateCommand
			// marks the flow as connecting before identity initialization starts.
			commandBinder.Bind<StartIdentityFlowSignal>()
				.To<BootstrapInitiateCommand>()
				.To<InitializeNimbleIdentityCommand>()
				.InSequence();

      		commandBinder.Bind<InitiateNimbleIdentitySignal>().To<InitializeNimbleIdentityCommand>();

			commandBinder.Bind<StartSocialFlowSignal>()
				.To<BootstrapComponentConnectedCommand>()
				.To<SetupMessagingServiceCommand>()
				.InSequence(); 

			commandBinder.Bind<SetupMessagingServiceFailedSignal>().To<SetupMessagingServiceFailedCommand>();
			commandBinder.Bind<RetrySetupMessagingServiceSignal>().To<RetrySetupMessagingServiceComand>();

			commandBinder.Bind<MessagingServiceConnectedSignal>()
				.To<BootstrapComponentConnectedCommand>()
				.To<SetupPresenceServiceCommand>()
				.InSequence(); 

			commandBinder.Bind<SetupPresenceServiceFailedSignal>().To<SetupPresenceServiceFailedCommand>();
			commandBinder.Bind<RetrySetupPresenceServiceSignal>().To<RetrySetupPresenceServiceCommand>();

			commandBinder.Bind<PresenceServiceConnectedSignal>()
				.To<BootstrapComponentConnectedCommand>()
				.To<SetupFriendNotificationsServiceCommand>()
				.InSequence(); 

			commandBinder.Bind<SetupFriendNotificationsServiceFailedSignal>().To<SetupFriendNotificationsServiceFailedCommand>();
			commandBinder.Bind<RetrySetupFriendNotificationsSignal>().To<RetrySetupFriendNotificationsServiceCommand>();

			commandBinder.Bind<FriendNotificationsConnectedSignal>()
				.To<BootstrapComponentConnectedCommand>()
				.To<BootstrapDoneCommand>()
				.InSequence();

			// The compliance fetch comes first, so the presence command runs after
			// IxlaRiaUser.IsCoppaCompliant has been updated.
			commandBinder.Bind<AgeGateSelectionCompleteSignal>()
				.To<FetchCoppaInfoCommand>()
				.To<BroadcastPlayerPresenceStatusAfterCoppaCommand>()
				.InSequence();

			// The same fetch also runs on its own, outside any sequence, when Nimble
			// initialization is reported.
			commandBinder.Bind<OnNimbleInitializeInvokedSignal>().To<FetchCoppaInfoCommand>();

			commandBinder.Bind<StandaloneInitiateIdentityComponentSignal>().To<StandaloneInitiateIdentityComponentCommand>();

			commandBinder.Bind<StartDisabledSocialFlowSignal>().To<BootstrapSocialDisabledDoneCommand>();
		}

	}
}
