/*
 * Links the player's Facebook friends to their game personas in two asynchronous steps. It first
 * asks Facebook for the friends' ids and names and keeps them in a set and an id-to-name map that
 * both callbacks share. It then asks Nexus for the personas registered under those Facebook ids,
 * waiting once for the Nexus ready signal if the service is not READY yet. The persona callback
 * rebuilds the static persona-id-to-name map, adds each matched persona to the friends database,
 * subscribes to presence for personas that were new to it, and finishes the command.
 */
using IxlaRia;
using Carrot;
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;

namespace NimbleCommands
{
    public class NimbleCommand_Facebook_RequestFriendsInfo : NimbleCommand
    {
        /// <summary>
        /// Facebook ids from the latest friends response, sent to Nexus as the lookup keys.
        /// </summary>
        private HashSet<string> friendsFacebookIDs;
        /// <summary>
        /// Maps each Facebook id to the friend's Facebook name, used to attach names to the
        /// personas Nexus returns.
        /// </summary>
        private Dictionary<string, string> FBIDToFBNameMap;

        public NimbleCommand_Facebook_RequestFriendsInfo() : base()
        {
        }

        protected override void StartCommand()
        {
            RequestFriendsInfo();
        }

        public void RequestFriendsInfo()
        {

            // Without a Facebook session the command ends with Fail before any request is made.
            if (NimbleFacebookWrapper.isLoggedIn)
            {
                IxlaRiaLog.Log("=> Attempting to fetch IDs of FB friends. The user is logged in.");
                var fbQuery = new Dictionary<string, string>
                {
                    { "fields", "id,name" }
                };

                NimbleFacebook.RequestFriendsInfo(fbQuery, FBFriendsIDsCallback);
            }

            else
            {
                IxlaRiaLog.LogError("=> Need to log into FB first to be able to fetch friends data");
                status = CommandStatus.Fail;
                OnDone();
            }
        }

        public void RequestPersonaForFriends()
        {
            // Looks personas up by the Facebook authenticator, so the keys of the returned map are
            // Facebook ids, the same keys as FBIDToFBNameMap.
            NimbleNexus.RequestPersonaForFriends("AUTHENTICATOR_FACEBOOK", friendsFacebookIDs, FBFriendsPersonasCallback);
        }

        private void FBFriendsIDsCallback(SimpleJSON.JSONNode data, NimbleBridge_Error error)
        {
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Error fetching IDs from Facebook");

                status = CommandStatus.Fail;
                OnDone();
            }

            else
            {
                IxlaRiaLog.Log("=> Successfully fetched IDs of all friends from Facebook");

                // Each child of the "data" array is one friend object carrying the "id" and "name"
                // fields requested above.
                JSONArray friends = data["data"].AsArray;

                if (friends != null)
                {
                    // Both collections are recreated for each response, so ids from an earlier run
                    // do not carry over.
                    friendsFacebookIDs = new HashSet<string>();
                    FBIDToFBNameMap = new Dictionary<string, string>();
                    foreach (JSONNode friend in friends.Childs)
                    {
                        string friendFBId = friend["id"].Value;
                        string friendName = friend["name"].Value;

                        friendsFacebookIDs.Add(friendFBId);
                        FBIDToFBNameMap.Add(friendFBId, friendName);

                        IxlaRiaLog.Log("=> FB ID: " + friendFBId);
                    }

                    if (NimbleNexus.GetStatusInfo().status == NimbleBridge_NexusService.StatusInfo.Status.READY)
                    {
                        RequestPersonaForFriends();
                    }

                    else
                    {
                        // AddOnce runs the persona request a single time when Nexus becomes ready,
                        // and the command stays pending until then.
                        IxlaRiaWrapper.Instance.ixlaRiaInterface.GetSignal<NimbleNexusReadySignal>().AddOnce(RequestPersonaForFriends);
                    }
                }

                else
                {
                    IxlaRiaLog.LogError("=> Something wrong with the processing of fetched data");
                    status = CommandStatus.Fail;
                    OnDone();
                }
            }
        }

        private void FBFriendsPersonasCallback(Dictionary<string, NimbleBridge_NexusPersona> personaMap, NimbleBridge_Error error)
        {
            if (error != null && !error.IsNull())
            {
                IxlaRiaLog.LogError("=> Error fetching personas of friends from FB: " + error.GetReason() + ", Code: " + error.GetCode());

                status = CommandStatus.Fail;
                OnDone();
            }

            else
            {
                // Keeps only the Facebook ids that appear both in the persona result and in the
                // Facebook response, each mapped to the friend's name.
                Dictionary<string, string> FBPersonaMap = new Dictionary<string, string>();

                foreach (KeyValuePair<string, NimbleBridge_NexusPersona> pair in personaMap)
                {
                    if (FBIDToFBNameMap.ContainsKey(pair.Key))
                    {
                        FBPersonaMap.Add(pair.Key, FBIDToFBNameMap[pair.Key]);
                    }
                }

                List<string> personaIDtoSubscribeTo = new List<string>();
                FriendsDatabase friends = GetFriendsDatabase();

                // The listener is attached only around the adds below, so each friend the database
                // reports as newly added is forwarded as a presence update. It is removed again
                // before the command finishes.
                friends.FriendAddedSignal.AddListener(FriendAdded);

                // The map is replaced rather than added to, so the static map holds only the
                // friends matched in this run.
                IxlaRiaUser.StaticPersonaIDToFBNameMap = new Dictionary<string, string>();

                foreach (KeyValuePair<string, NimbleBridge_NexusPersona> pair in personaMap)
                {
                    if (FBPersonaMap.ContainsKey(pair.Key))
                    {
                        IxlaRiaUser.StaticPersonaIDToFBNameMap.Add(pair.Value.personaId, FBPersonaMap[pair.Key]);
                        IxlaRiaLog.Log("FB friends persona ID: " + pair.Value.personaId + ", Name: " + FBPersonaMap[pair.Key]);
                     
                        if (friends != null)
                        {
                            // This check runs before Add so that only personas not yet in the
                            // database are queued for subscription; friends already present are
                            // not subscribed again.
                            if (!friends.IsKeyPresentInFriendsMap(pair.Value.personaId))
                            {
                                IxlaRiaLog.Log("Adding persona ID: " + pair.Value.personaId + " for presence updates");
                                personaIDtoSubscribeTo.Add(pair.Value.personaId);
                            }

                            // Add runs for every matched persona, including those already in the
                            // database.
                            friends.Add(pair.Value, false);
                        }
                    }
                }

                // Subscription is one batched call, skipped when no new personas were found.
                if (personaIDtoSubscribeTo.Count > 0)
                {
                    NimblePresence.SubscribeToUserPresenceUpdates(personaIDtoSubscribeTo);
                }

                friends.FriendAddedSignal.RemoveListener(FriendAdded);

                status = CommandStatus.Success;
                OnDone();
            }
        }

        private void FriendAdded(FriendRecord record)
        {
            IxlaRiaWrapper.Instance.ixlaRiaInterface.DispatchSignalWithValue<OnFriendPresenceUpdatedSignal, FriendRecord>(record);
        }
    }
}
