/*
 * Carries seconds, note text and category; the binder maps each dispatch to
 * ScheduleLocalNotificationCommand.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;

using strange.extensions.command.api;

namespace BravoNor.LocalNotifications
{
    public class ScheduleLocalNotificationSignal : Signal<int, string, LocalNotificationManager.NotificationCategory>
    {
    }
}
