/*
 * Broadcasts the player's presence status string through the presence service as one asynchronous
 * command. The command fails at once with Fail_NimbleNotReady unless the Nexus service reports
 * READY. Otherwise the broadcast's connected flag decides between Success and Fail, and OnDone
 * ends the command in either case.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleCommand_BroadcastPlayerPresence : NimbleCommand
    {
        private string presenceStatusString;

        public NimbleCommand_BroadcastPlayerPresence(string presenceString)
        {
            presenceStatusString = presenceString;
        }

        protected override void StartCommand()
        {
            if (NimbleNexus.GetStatusInfo().status == NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                NimblePresence.BroadcastStatus(presenceStatusString, OnBroadcastPresence);
            }
            else
            {
                status = NimbleCommandStatus.Fail_NimbleNotReady;
                OnDone();
            }
        }

        /// <summary>
        /// Called by the presence service when the broadcast completes; a false flag maps to plain
        /// Fail, not to Fail_NotConnected.
        /// </summary>
        private void OnBroadcastPresence(bool isConnected)
        {
            if (isConnected)
            {
                status = CommandStatus.Success;
                OnDone();
            }

            else
            {
                status = CommandStatus.Fail;
                OnDone();
            }
        }
    }
}
