/*
 * Handles a failed friend notifications setup by asking BootstrapController to retry it.
 */
using strange.extensions.command.impl;
using UnityEngine;

namespace IxlaRia {
    public class SetupFriendNotificationsServiceFailedCommand : Command {
        [Inject]
        public BootstrapController Controller { get; set; }

        public override void Execute() {
            Controller.RetrySetupFriendsNotificationService();
        }
    }
}
