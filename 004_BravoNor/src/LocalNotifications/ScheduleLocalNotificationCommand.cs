/*
 * Runs when ScheduleLocalNotificationSignal is dispatched and passes the signal's seconds, text
 * and category to ScheduleLocalNotificationInSeconds on the injected
 * HeroesLocalNotificationComponent.
 */
using BravoNor.Application;
using strange.extensions.context.api;

namespace BravoNor.LocalNotifications
{
    public class ScheduleLocalNotificationCommand : HeroesCommand
    {
        /// <summary>
        /// The signal's values are injected by type: the int goes to Seconds, the string to Text
        /// and the enum to NotificationCategory.
        /// </summary>
        [Inject]
        public int Seconds { private get; set; }
        [Inject]
        public string Text { private get; set; }
        [Inject]
        public LocalNotificationManager.NotificationCategory NotificationCategory { private get; set; }

        [Inject]
        public HeroesLocalNotificationComponent HeroesLocalNotificationComponent { private get; set; }

        public override void Execute()
        {
            HeroesLocalNotificationComponent.ScheduleLocalNotificationInSeconds(Seconds, Text, NotificationCategory);
        }
    }
}
