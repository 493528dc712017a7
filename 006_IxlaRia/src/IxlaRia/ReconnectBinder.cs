using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

namespace IxlaRia
{
	/// <summary>
	/// Wires the reconnection after a lost real-time connection: messaging, then presence, then
	/// friend notifications, each step followed by the next as the bootstrap does.
	/// </summary>
	public class ReconnectBinder : BinderHelper
	{
		public override void BindInjections(IInjectionBinder injectionBinder)
		{
			// Singletons, so the commands and whoever dispatches share one controller and one
			// instance of each signal.
			injectionBinder.Bind<ReconnectRTMComponentsController>().ToSingleton();
			injectionBinder.Bind<ReconnectOnSocketConnectionLostSignal>().ToSingleton();
			injectionBinder.Bind<ReconnectMessagingServiceSignal>().ToSingleton();
			injectionBinder.Bind<ReconnectPresenceServiceSignal>().ToSingleton();
			injectionBinder.Bind<ReconnectNotificationServiceSignal>().ToSingleton();
			injectionBinder.Bind<MessagingServiceReconnectedSignal>().ToSingleton();
			injectionBinder.Bind<PresenceServiceReconnectedSignal>().ToSingleton();
			injectionBinder.Bind<NotificationServiceReconnectedSignal>().ToSingleton();
			injectionBinder.Bind<RetryMessagingServiceReconnectSignal>().ToSingleton();
		}

		public override void BindCommands(ICommandBinder commandBinder)
		{
			commandBinder.Bind<ReconnectOnSocketConnectionLostSignal>().To<ReconnectOnSocketConnectionLostCommand>();

			commandBinder.Bind<ReconnectMessagingServiceSignal>().To<ReconnectMessagingServiceCommand>();
			commandBinder.Bind<RetryMessagingServiceReconnectSignal>().To<RetryReconnectMessagingServiceCommand>();
			// InSequence: the next step starts only after RTMComponentReconnectedCommand has run
			// for this one.
			commandBinder.Bind<MessagingServiceReconnectedSignal>()
				.To<RTMComponentReconnectedCommand>()
				.To<ReconnectPresenceServiceCommand>()
				.InSequence();

			// Each step can also be started on its own through its signal, not only by the step
			// before it.
			commandBinder.Bind<ReconnectPresenceServiceSignal>().To<ReconnectPresenceServiceCommand>();
			commandBinder.Bind<PresenceServiceReconnectedSignal>()
				.To<RTMComponentReconnectedCommand>()
				.To<ReconnectNotificationServiceCommand>()
				.InSequence();

			commandBinder.Bind<ReconnectNotificationServiceSignal>().To<ReconnectNotificationServiceCommand>();
			// The last step ends the chain with ReconnectRTMComponentsDoneCommand instead of
			// starting another step.
			commandBinder.Bind<NotificationServiceReconnectedSignal>()
				.To<RTMComponentReconnectedCommand>()
				.To<ReconnectRTMComponentsDoneCommand>()
				.InSequence();
		}
	}
}
