/*
 * A timed command whose execution starts push notification registration through
 * PushNotificationService.StartService.
 */
using BravoNor.Application;

namespace BravoNor.PushNotifications
{
    public class StartPushNoteServiceCommand : TimedCommand
    {
        [Inject]
        public PushNotificationService PushNotificationService { private get; set; }

        protected override void OnExecute()
        {
            PushNotificationService.StartService();
        }
    }
}
