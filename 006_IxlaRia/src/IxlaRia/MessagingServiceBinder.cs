/*
 * Registers the messaging service and the chat and challenge services as singletons, so every
 * class that injects one of them shares the same instance. It also routes OnMessageReceivedSignal
 * and OnReceivedChannelsInfoSignal to the commands that handle them. No mediators are bound.
 */
namespace IxlaRia
{
	using strange.extensions.command.api;
	using strange.extensions.command.impl;
	using strange.extensions.context.api;
	using strange.extensions.context.impl;
	using strange.extensions.injector.api;
	using strange.extensions.mediation.api;
	using strange.extensions.mediation.impl;

	public class MessagingServiceBinder : BinderHelper 
	{
		public MessagingServiceBinder()
		{
		}

		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			injectionBinder.Bind<NimbleMessagingService>().ToSingleton();
			injectionBinder.Bind<NimbleService_ChatService>().ToSingleton();
			injectionBinder.Bind<NimbleService_ChallengeService>().ToSingleton();
		}

		public override void BindMediators(IMediationBinder mediationBinder)
		{
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			// Dispatching either signal creates the bound command, with the signal's value
			// available for injection.
			commandBinder.Bind<OnMessageReceivedSignal>().To<OnMessageReceivedCommand>();	
			commandBinder.Bind<OnReceivedChannelsInfoSignal>().To<OnReceivedChannelsInfoCommand>();
		}
	}
}
