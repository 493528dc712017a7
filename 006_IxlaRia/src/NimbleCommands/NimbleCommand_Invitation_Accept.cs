/*
 * Accepts a friend invitation from the given user. On success it moves that user's record from the
 * invitations database into the friends database and subscribes to their presence. The command
 * fails with Fail_NimbleNotReady unless Nexus is READY, and with Fail when the server reports an
 * error.
 */
using IxlaRia;
using Carrot;
using System.Collections.Generic;

namespace NimbleCommands
{
    public class NimbleCommand_Invitation_Accept : NimbleCommand
    {
        private string friendUserId;

        public NimbleCommand_Invitation_Accept(string userId)
        {
            friendUserId = userId;
        }

        protected override void StartCommand()
        {
            AcceptInvitation(friendUserId);
        }

        public void AcceptInvitation(string userId)
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                status = NimbleCommandStatus.Fail_NimbleNotReady;
                OnDone();
                return;
            }

            NimbleFriends.AcceptInvitation(userId, AcceptInvitationCallback);
        }

        private void AcceptInvitationCallback(NimbleBridge_Error error)
        {
            if ((error != null && !error.IsNull()))
            {
                IxlaRiaLog.LogError("==> Accept Invitation Error: " + error.GetReason());
                status = CommandStatus.Fail;
                OnDone();
            }

            else
            {
                IxlaRiaLog.Log("=> Successfully accepted invitation");
                // The databases are updated before the status is set and OnDone is called.
                CopyFriendRecordFromInvitationsToFriendsDatabase();
                status = CommandStatus.Success;
                OnDone();
            }
        }

        private void CopyFriendRecordFromInvitationsToFriendsDatabase()
        {
            FriendsDatabase mInvitationsDatabase = GetInvitationsDatabase();
            FriendsDatabase mFriendsDatabase = GetFriendsDatabase();
            // If either database is missing or no invitation record is found, nothing is moved,
            // but the command still reports Success.
            if (mInvitationsDatabase != null && mFriendsDatabase != null)
            {
                // Invitation records are looked up by the same persona id the invitation was
                // accepted for.
                FriendRecord record = mInvitationsDatabase.GetRecordForPersonaId(friendUserId);
                if (record != null)
                {
                    NimblePresence.SubscribeToUserPresenceUpdates(new List<string> { record.PersonaId });
                    mFriendsDatabase.Add(record);
                    mInvitationsDatabase.Remove(record);
                }
            }
        }
    }
}
