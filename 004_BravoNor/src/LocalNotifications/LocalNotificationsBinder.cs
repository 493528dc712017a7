/*
 * Registers this module's services as cross-context singletons and maps
 * ScheduleLocalNotificationSignal to ScheduleLocalNotificationCommand, so any context can schedule
 * a note by dispatching that signal.
 */
using BravoNor.Application;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.command.api;

namespace BravoNor.LocalNotifications
{
    public class LocalNotificationsBinder : MvcsContextBinder
    {
        /// <summary>
        /// Each call returns a new binder; no instance is cached.
        /// </summary>
        public static LocalNotificationsBinder GetInstance()
        {
            return new LocalNotificationsBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<ScheduleLocalNotificationSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<JsonLocalNotificationsConfigDataService>().ToSingleton().CrossContext();
			// Anything that injects the abstract LocalNotificationBuilder receives the composite
			// implementation.
			injectionBinder.Bind<LocalNotificationBuilder>().To<CompositeLocalNotificationBuilder>().ToSingleton().CrossContext();
			injectionBinder.Bind<PackNotificationsBuilder>().ToSingleton().CrossContext();
			injectionBinder.Bind<QuestNotificationsBuilder>().ToSingleton().CrossContext();
			injectionBinder.Bind<ProgressionNotificationsBuilder>().ToSingleton().CrossContext();
			injectionBinder.Bind<InitialInstallNotificationsBuilder>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalNotificationOrganizer>().ToSingleton().CrossContext();
			injectionBinder.Bind<LocalNoteSquelcher>().ToSingleton().CrossContext();
        }

        public override void BindCommands(ICommandBinder commandBinder)
        {
            // Each dispatch of the signal runs a new command with the signal's three values.
            commandBinder.Bind<ScheduleLocalNotificationSignal>().To<ScheduleLocalNotificationCommand>();
        }
    }
}
