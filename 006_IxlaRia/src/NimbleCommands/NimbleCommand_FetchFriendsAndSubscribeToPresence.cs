/*
 * Fetches the player's in-game friend list with display names, merges it into the friends database
 * and subscribes to presence for those friends. The single request asks for indices from 0 up to
 * GlobalValues.MaxFriendsAllowed. While the database is updated, its added and removed signals are
 * forwarded: additions are dispatched as presence updates, and removals unsubscribe from presence
 * and dispatch RemoveFriendSignal. The command ends with Success after subscribing, or with Fail
 * when the fetch returns an error.
 */
using IxlaRia;
using Carrot;
using System.Collections.Generic;
using UnityEngine;

namespace NimbleCommands
{
    public class NimbleCommand_FetchFriendsAndSubscribeToPresence : NimbleCommand
    {
        public NimbleCommand_FetchFriendsAndSubscribeToPresence() : base()
        {
        }

        protected override void StartCommand()
        {
            FetchFriendsList(0, GlobalValues.MaxFriendsAllowed);
        }

        public void FetchFriendsList(int startIndex, int count)
        {
            NimbleFriends.FetchFriendListWithDisplayNames(startIndex, count, FetchFriendsCallback);
        }

        private void FetchFriendsCallback(int startIndex, int count, int totalCount, NimbleBridge_FriendsUser[] users, NimbleBridge_Error error)
        {
            if (error.IsNull())
            {
                IxlaRiaLog.LogError("FetchFriendList returned " + users.Length + " friends.");
                // Stores the number of friends in this response, not totalCount.
                IxlaRiaUser.StaticInGameFriendsCount = users.Length;

                FriendsDatabase mFriendsDatabase = GetFriendsDatabase();
                if (mFriendsDatabase != null)
                {
                    // Listeners are attached only around UpdateRecords, so only changes made by
                    // this merge are forwarded.
                    mFriendsDatabase.FriendAddedSignal.AddListener(FriendAdded);
                    mFriendsDatabase.FriendRemovedSignal.AddListener(FriendRemoved);
                    mFriendsDatabase.UpdateRecords(users, true);
                }

                List<string> personaIDtoSubscribeTo = new List<string>();

                for (int i = 0; i < users.Length; i++)
                {
                    // Only users that are in the database after the merge are subscribed.
                    if (mFriendsDatabase.IsKeyPresentInFriendsMap(users[i].UserId))
                    {
                        personaIDtoSubscribeTo.Add(users[i].UserId);
                    }
                }

                // Clears the cheat entries for friend status, but only in debug builds where the
                // cheat manager exists; Cheat_UpdateFriendsDisplay below then refreshes the
                // display.
                if (Debug.isDebugBuild && CarrotCheatManager.Exists)
                {
                    CarrotCheatManager.Instance.RemoveAll("Friends Status");
                }
                
                if (mFriendsDatabase != null)
                {
                    mFriendsDatabase.FriendAddedSignal.RemoveListener(FriendAdded);
                    mFriendsDatabase.FriendRemovedSignal.RemoveListener(FriendRemoved);
                }

                if (personaIDtoSubscribeTo.Count > 0)
                {
                    NimblePresence.SubscribeToUserPresenceUpdates(personaIDtoSubscribeTo);
                }
                IxlaRiaWrapper.Instance.Cheat_UpdateFriendsDisplay();

                status = CommandStatus.Success;
                OnDone();
            }

            else
            {
                IxlaRiaLog.LogError("FetchFriendList failed due to " + NimbleErrorUtilities.ConvertToString(error));

                status = CommandStatus.Fail;
                OnDone();
            }
        }

        private void FriendAdded(FriendRecord record)
        {
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnFriendPresenceUpdatedSignal, FriendRecord>(record);
        }

        private void FriendRemoved(FriendRecord record)
        {
            NimblePresence.UnsubscribeToUserPresenceUpdates(new List<string> { record.PersonaId });
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<RemoveFriendSignal, FriendRecord>(record);
        }
    }
}
