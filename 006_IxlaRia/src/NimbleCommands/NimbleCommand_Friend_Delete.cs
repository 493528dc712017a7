/*
 * Removes one friend, first locally and then on the server. StartCommand drops the friend's record
 * from the friends database and unsubscribes from their presence before the server call, so the
 * local record is gone even if the server delete later fails. The server delete needs Nexus READY.
 * With testFriendship set, it first checks the friendship and fails when the users are not
 * friends, when Nexus is no longer ready, or when the check reports an error.
 */
using IxlaRia;
using Carrot;
using System.Collections.Generic;

namespace NimbleCommands
{
    public class NimbleCommand_Friend_Delete : NimbleCommand
    {

        private string friendUserId;
        /// <summary>
        /// When true, the friendship is confirmed with the server before the delete is sent.
        /// </summary>
        private bool testFriendship;

        public NimbleCommand_Friend_Delete(string userId, bool testFriendship)
        {
            friendUserId = userId;
            this.testFriendship = testFriendship;
        }

        protected override void StartCommand()
        {
            DeleteFriendFromDatabaseAndUnsubscribe();
            DeleteFriend(friendUserId, testFriendship);
        }

        private void DeleteFriendFromDatabaseAndUnsubscribe()
        {
            FriendsDatabase mFriendsDatabase = GetFriendsDatabase();
            if (mFriendsDatabase != null)
            {
                // A missing record is skipped, so deleting a friend who is not in the database
                // still goes on to the server call.
                FriendRecord record = mFriendsDatabase.GetRecordForPersonaId(friendUserId);
                if (record != null)
                {
                    NimblePresence.UnsubscribeToUserPresenceUpdates(new List<string> { record.PersonaId });
                    mFriendsDatabase.Remove(record);
                }
            }
        }

        private void DeleteFriend(string userId, bool checkFriendship)
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY)
            {
                status = NimbleCommandStatus.Fail_NimbleNotReady;
                OnDone();
                return;
            }

            if (!checkFriendship)
            {
                NimbleFriends.DeleteFriend(userId, DeleteFriendCallback);
            }

            else
            {
                NimbleFriends.CheckFriendship(userId, CheckFriendshipCallback);
            }
        }

        private void CheckFriendshipCallback(bool isFriend, NimbleBridge_Error error)
        {
            if (NimbleNexus.GetStatusInfo().status != NimbleBridge_NexusService.StatusInfo.Status.READY || !isFriend || (error != null && !error.IsNull()))
            {
                status = CommandStatus.Fail;
                OnDone();
                return;
            }

            // Uses the stored friendUserId, the same id StartCommand passed to DeleteFriend.
            NimbleFriends.DeleteFriend(friendUserId, DeleteFriendCallback);
        }

        private void DeleteFriendCallback(NimbleBridge_Error error)
        {
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Delete Friend Error: " + NimbleErrorUtilities.ConvertToString(error));

                status = CommandStatus.Fail;
                OnDone();
            }

            else
            {
                status = CommandStatus.Success;
                OnDone();
            }
        }
    }
}
