/*
 * Sends a friend invitation to the player with a given display name. It resolves the name to
 * personas through Nexus, invites the first persona returned, and maps the outcome to a status.
 * The lookup failing or finding nothing gives Fail_PersonaNameInvalid, and the error reason gives
 * Fail_InviteeAlreadyFriend or Fail_InviteeIsSelf. Nexus not being READY, or any other invitation
 * error, gives Fail_NimbleNotReady. Nexus readiness is checked before both the lookup and the
 * invitation.
 */
using IxlaRia;
using Carrot;
using System.Linq;

namespace NimbleCommands
{
    public class NimbleCommand_Friend_SendAddRequest : NimbleCommand
    {

        private string friendDisplayName;

        public NimbleCommand_Friend_SendAddRequest(string displayName)
        {
            friendDisplayName = displayName;
        }

        protected override void StartCommand()
        {
            SendFriendRequest(friendDisplayName);
        }

        private void SendFriendRequest(string displayName)
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                OnAddFriendInvalid();
                return;
            }

            NimbleNexus.GetPersonaByDisplayName(displayName, GetPersonaByDisplayNameCallback);
        }

        private void GetPersonaByDisplayNameCallback(NimbleBridge_NexusPersona[] personas, NimbleBridge_Error error)
        {
            // An empty result is treated the same as a lookup error.
            if ((error != null && !error.IsNull()) || personas.Length == 0)
            {
                IxlaRiaLog.LogError("=> Persona Get By Display Name Error: " + NimbleErrorUtilities.ConvertToString(error));
                OnGetPersonaByNameInvalid();
            }

            else
            {
                // Only the first persona is invited when the lookup returns several.
                IxlaRiaLog.Log("=> Send Invitation: " + personas[0].displayName + ", PID: " + personas[0].personaId);
                SendInvitation(personas[0].personaId);
            }
        }

        private void SendInvitation(string userId)
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                OnAddFriendInvalid();
                return;
            }

            NimbleFriends.SendInvitation(userId, SendInvitationCallback);
        }

        private void SendInvitationCallback(NimbleBridge_Error error)
        {
            if ((error != null && !error.IsNull()))
            {
                IxlaRiaLog.LogError("=> Send Invitation Error: " + NimbleErrorUtilities.ConvertToString(error));

                // The reason text is matched by substring against known GlobalValues reasons, and
                // the already-friend check runs first.
                if (error.GetReason().Contains(GlobalValues.NIMBLE_ERROR_REASON_INVITEE_ALREADY_FRIEND))
                {
                    OnAlreadyFriend();
                }

                else if (error.GetReason().Contains(GlobalValues.NIMBLE_ERROR_REASON_INVITEE_IS_INVITER))
                {
                    OnFriendIsSelf();
                }

                else
                {
                    OnAddFriendInvalid();
                }
            }

            else
            {
                status = CommandStatus.Success;
                OnDone();
            }
        }

        /// <summary>
        /// Used both when Nexus is not ready and for unrecognised invitation errors, so both cases
        /// report Fail_NimbleNotReady.
        /// </summary>
        private void OnAddFriendInvalid()
        {
            status = NimbleCommandStatus.Fail_NimbleNotReady;
            OnDone();
        }

        private void OnAlreadyFriend()
        {
            status = NimbleCommandStatus.Fail_InviteeAlreadyFriend;
            OnDone();
        }

        private void OnFriendIsSelf()
        {
            status = NimbleCommandStatus.Fail_InviteeIsSelf;
            OnDone();
        }

        private void OnGetPersonaByNameInvalid()
        {
            status = NimbleCommandStatus.Fail_PersonaNameInvalid;
            OnDone();
        }
    }
}
