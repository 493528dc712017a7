/*
 * Holds two commands that connect and reconnect to the friends notification service. Each
 * registers its own handler with SetOnConnectionCallback before starting the connection, so the
 * reported result reaches that command. A true flag ends in Success and a false flag in
 * Fail_NotConnected. Neither command checks Nexus readiness.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleCommand_ConnectToFriendNotificationsService : NimbleCommand
    {
        public NimbleCommand_ConnectToFriendNotificationsService() : base()
        {
        }

        protected override void StartCommand()
        {
            // The handler is set before the connect call because the result comes back only
            // through this callback.
            NimbleFriends.SetOnConnectionCallback(OnFriendsNotificationsServiceConnected);
            NimbleFriends.ConnectToFriendsNotificationService();
        }

        private void OnFriendsNotificationsServiceConnected(bool isConnected)
        {
            if (isConnected)
            {
                status = CommandStatus.Success;
                OnDone();
            }

            else
            {
                status = NimbleCommandStatus.Fail_NotConnected;
                OnDone();
            }
        }
    }

    public class NimbleCommand_ReconnectToFriendNotificationsService : NimbleCommand
    {
        public NimbleCommand_ReconnectToFriendNotificationsService() : base()
        {
        }

        protected override void StartCommand()
        {
            // Same pattern as the connect command: the handler is set first, then the reconnect is
            // started.
            NimbleFriends.SetOnConnectionCallback(OnFriendsNotificationsServiceReconnected);
            NimbleFriends.ReconnectToFriendsNotificationService();
        }

        private void OnFriendsNotificationsServiceReconnected(bool isConnected)
        {
            if (isConnected)
            {
                status = CommandStatus.Success;
                OnDone();
            }

            else
            {
                status = NimbleCommandStatus.Fail_NotConnected;
                OnDone();
            }
        }
    }
}
