/*
 * Retries friend notifications setup through the wrapper's reconnect call. It uses the same
 * success and failure signals as SetupFriendNotificationsServiceCommand, so a failure here
 * dispatches the setup-failed signal again.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class RetrySetupFriendNotificationsServiceCommand : strange.extensions.command.impl.Command {
        [Inject]
        public FriendNotificationsConnectedSignal FriendsNotficationsConnected { get; set; }
        [Inject]
        public SetupFriendNotificationsServiceFailedSignal SetupFriendNotificationsServiceFailed { get; set; }
        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }

        public override void Execute() {
            Retain();
            IxlaRiaWrapper.ReconnectToFriendNotificationsService(FriendNotificationsConnectionCallback);
        }

        public void FriendNotificationsConnectionCallback(Carrot.Command command) {
            if (command.IsSuccess) {
                // Marks the wrapper's notification service as connected before listeners hear the
                // connected signal.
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
