/*
 * Holds two commands that open the presence-service connection, one for a first connect and one
 * for a reconnect. Each hands its callback to the presence service in StartCommand and finishes in
 * that callback. A true flag sets Success, a false flag sets Fail_NotConnected, and OnDone is
 * called in both cases. Neither command checks Nexus readiness first.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleCommand_ConnectToPresenceService : NimbleCommand
    {
        public NimbleCommand_ConnectToPresenceService() : base()
        {
        }
        protected override void StartCommand()
        {
            NimblePresence.ConnectToPresenceService(OnPresenceServiceConnected);
        }

        private void OnPresenceServiceConnected(bool isConnected)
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

    public class NimbleCommand_ReconnectToPresenceService : NimbleCommand
    {
        public NimbleCommand_ReconnectToPresenceService() : base()
        {
        }
        protected override void StartCommand()
        {
            // Result handling is the same as in the connect command; only the presence call
            // differs.
            NimblePresence.ReconnectToPresenceService(OnPresenceServiceConnected);
        }

        private void OnPresenceServiceConnected(bool isConnected)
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
