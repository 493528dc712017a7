/*
 * Reconnects to the friend notifications service through the wrapper. On success it dispatches
 * NotificationServiceReconnectedSignal, and on failure it calls the reconnect controller's
 * notification retry.
 */
using Carrot;
using strange.extensions.command.impl;

namespace IxlaRia {
    public class ReconnectNotificationServiceCommand : strange.extensions.command.impl.Command {
        [Inject]
        public new IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        [Inject]
        public NotificationServiceReconnectedSignal NotificationServiceReconnected { get; set; }
        
        [Inject]
        public ReconnectRTMComponentsController ReconnectComponentsController { get; set; }

        /// <summary>
        /// Retained until the callback, which is reached through the wrapper.
        /// </summary>
        public override void Execute() {
            Retain();
            IxlaRiaWrapper.ReconnectToFriendNotificationsService(ReconnectCallback);
        }

        private void ReconnectCallback(Carrot.Command command) {
            if (command.IsSuccess) {
                NotificationServiceReconnected.Dispatch();
            } else {
                ReconnectComponentsController.RetryReconnectNotificationsService();
            }
            // Release follows either branch, so the command completes on success and on failure
            // alike.
            Release();
        }
    }
}
