/*
 * Subscribes again to presence updates for every friend currently in the friends database, in one
 * batched call, and finishes synchronously. It fails only when the database is unavailable. An
 * empty database still issues the call with an empty list and reports Success. No Nexus readiness
 * check is made.
 */
using IxlaRia;
using Carrot;
using System.Collections.Generic;

namespace NimbleCommands
{
    public class NimbleCommand_ReSubscribeToFriendsPresence : NimbleCommand
    {
        public NimbleCommand_ReSubscribeToFriendsPresence() : base()
        {
        }

        protected override void StartCommand()
        {
            ReSubscribeToFriendsPresence();
        }

        private void ReSubscribeToFriendsPresence()
        {
            FriendsDatabase friendsDatabase = GetFriendsDatabase();
            if (friendsDatabase == null)
            {
                status = CommandStatus.Fail;
                OnDone();
                return;
            }

            List<string> personaIDtoSubscribeTo = new List<string>();
            List<FriendRecord> records = friendsDatabase.FriendRecords;
            foreach (FriendRecord record in records)
            {
                personaIDtoSubscribeTo.Add(record.PersonaId);
            }

            NimblePresence.SubscribeToUserPresenceUpdates(personaIDtoSubscribeTo);

            status = CommandStatus.Success;
            OnDone();
        }
    }
}
