/*
 * Connects to the friend notifications service. On success it tells the wrapper the service is
 * connected and dispatches FriendNotificationsConnectedSignal; on failure it dispatches the
 * setup-failed signal. The command stays retained until the callback releases it.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class SetupFriendNotificationsServiceCommand : strange.extensions.command.impl.Command {
        [Inject]
        public new IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        [Inject]
        public FriendNotificationsConnectedSignal FriendsNotficationsConnected { get; set; }
        [Inject]
        public SetupFriendNotificationsServiceFailedSignal SetupFriendNotificationsServiceFailed { get; set; }

        public override void Execute() {
            Retain();
            IxlaRiaWrapper.ConnectToFriendsNotificationService(FriendNotificationsConnectionCallback);
        }

        public void FriendNotificationsConnectionCallback(Carrot.Command command) {
            if (command.IsSuccess) {
                // Updates the wrapper's connection state before listeners react to the connected
                // signal.
                IxlaRiaWrapper.NotificationServiceOnConnectCallback(true);
                FriendsNotficationsConnected.Dispatch();
            } else {
                SetupFriendNotificationsServiceFailed.Dispatch();
            }

            // Release follows either branch, so the command completes on success and on failure
            // alike.
            Release();
        }
    }

}
