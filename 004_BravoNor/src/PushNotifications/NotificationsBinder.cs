/*
 * Registers the push notification service, the NimblePush wrapper and the notification listener
 * implementation as singletons shared across contexts.
 */
using BravoNor.Application;
using strange.extensions.injector.api;
using BravoNor.Common;

namespace BravoNor.PushNotifications
{
    public class NotificationsBinder : MvcsContextBinder
    {
        public static NotificationsBinder GetInstance()
        {
            // Returns a new binder on each call rather than a cached one.
            return new NotificationsBinder();
        }

        public override void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<PushNotificationService>().ToSingleton().CrossContext();
            injectionBinder.Bind<NimblePush>().To<NimblePushWrapper>().ToSingleton().CrossContext();
            injectionBinder.Bind<NimbleNotificationListener>().To<NimbleNotificationListenerImpl>().ToSingleton().CrossContext();
        }
    }
}
