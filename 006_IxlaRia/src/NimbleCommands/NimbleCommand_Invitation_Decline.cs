/*
 * Declines a pending friend invitation from the given user. Unless Nexus is READY it fails with
 * Fail_NimbleNotReady without contacting the server. Otherwise the server callback sets Fail on a
 * non-empty error and Success in every other case. Unlike accepting, declining leaves the local
 * friends and invitations databases untouched.
 */
using IxlaRia;
using Carrot;

namespace NimbleCommands
{
    public class NimbleCommand_Invitation_Decline : NimbleCommand
    {
        private string friendUserId;

        public NimbleCommand_Invitation_Decline(string userId)
        {
            friendUserId = userId;
        }

        protected override void StartCommand()
        {
            DeclineInvitation(friendUserId);
        }

        public void DeclineInvitation(string userId)
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                status = NimbleCommandStatus.Fail_NimbleNotReady;
                OnDone();
                return;
            }

            NimbleFriends.DeclineInvitation(userId, DeclineInvitationCallback);
        }

        private void DeclineInvitationCallback(NimbleBridge_Error error)
        {
            // An error object that reports IsNull counts as success.
            if ((error != null && !error.IsNull()))
            {
                IxlaRiaLog.LogError("==> Decline Invitation Error: " + error.GetReason());

                status = CommandStatus.Fail;
                OnDone();
            }

            else
            {
                IxlaRiaLog.Log("=> Successfully decline invitation");

                status = CommandStatus.Success;
                OnDone();
            }
        }
    }
}
