/*
 * Builds a debug cheat menu for the social layer and turns each menu entry into a test action.
 * After Setup stores the interface, a coroutine waits one second and then registers commands under
 * the "IxlaRiaTestMain" root in CarrotCheatManager. Most handlers ignore their string argument and
 * either dispatch a signal through IxlaRiaInterface or call IxlaRiaWrapper, ChallengeManager or
 * the chat and messaging services. Some handlers start short coroutines that wait a fixed delay
 * before acting, and the fake-message handlers share one rotating index. OnDestroy removes the
 * menu again.
 */
using System.Collections;
using UnityEngine;
using System.Linq;
using Carrot;
using BravoNor.Engine.Utilities;

namespace IxlaRia
{
    public class CheatManager
    {
        /// <summary>
        /// Recipient ids for the three "send dir" chat commands, which pass them straight to
        /// ChatService.SendMessage.
        /// </summary>
        private const string bob1 = "1000100000001";
        private const string bob2 = "1000100000002";
        private const string bob3 = "1000100000003";

        /// <summary>
        /// Null until Setup runs. Almost every handler and SubscribeCheats itself read it, so no
        /// command can work before Setup.
        /// </summary>
        private IxlaRiaInterface IxlaRiaInterface;
        /// <summary>
        /// Index into the three-entry fake message arrays. ReceiveMessage and ReceiveSystemMessage
        /// share and advance it, so it always stays between 0 and 2.
        /// </summary>
        private int ReceiveMessageCount = 0;

        public CheatManager()
        {
        }

        /// <summary>
        /// The injected properties are filled from outside. CoroutineRunner is used inside Setup,
        /// so injection has to finish before Setup is called.
        /// </summary>
        [Inject]
        public NimbleMessagingService MessagingService { get; set; }

        [Inject]
        public NimbleService_ChatService ChatService { get; set; }

        [Inject]
        public IRoutineRunner CoroutineRunner { get; set; }

        [Inject]
        public ChallengeManager ChallengeManager { get; set; }

        [Inject]
        public IxlaRiaWrapper IxlaRiaWrapper { get; set; }
        
        [Inject]
        public NimbleService_ChallengeService ChallengeService { get; set; }

        /// <summary>
        /// Store the interface before starting the coroutine. Most commands and SubscribeCheats
        /// itself dispatch through IxlaRiaInterface.
        /// </summary>
        public void Setup(IxlaRiaInterface ixlaRiaI)
        {
            IxlaRiaInterface = ixlaRiaI;

           // The coroutine reads IxlaRiaInterface only after its first yield, but the field is
           // already set here, so that read is covered.
           CoroutineRunner.StartCoroutine(SubscribeCheats());
        }

        public void OnDestroy()
        {
            // The registered commands hold delegates to this instance's methods. Without this call
            // they would stay in the cheat menu after teardown, still bound to this object.
            UnsubscribeCheats();
        }

        /// <summary>
        /// Registers every cheat command under the "IxlaRiaTestMain" root. The one-second wait lets
        /// CarrotCheatManager create itself first. If it still does not exist after the wait, no
        /// commands are added and nothing is retried.
        /// </summary>
        IEnumerator SubscribeCheats()
        {
            // wait for CarrotCheatsManager to create itself if necessary
            yield return new WaitForSeconds(1f);

            // This runs before the CarrotCheatManager.Exists check, so the automatic COPPA flag is
            // set even when no cheat menu is built.
            if(IxlaRiaInterface.ShouldSetUserCoppaCompliantAutomatically)
            {
                IxlaRiaUser.StaticIsCoppaCompliant = true;
            }
            
            // proxy to the instanced messenger/notifications
            if(CarrotCheatManager.Exists)
            {
                // Each OpenPath call names the same root and a section, so every group lands under
                // "IxlaRiaTestMain" and UnsubscribeCheats can remove them all with one call.
                CarrotCheatManager cheatManager = CarrotCheatManager.Instance;
            
                // message connection
                CheatCommandGroup connectionGroup = cheatManager.OpenPath("IxlaRiaTestMain", " Connection");
                connectionGroup.Add(CheatCommand.Create("Connect Notifications & Presence", CommandConnectToFriendsNotificationTest));
                connectionGroup.Add(CheatCommand.Create("Network Test", CommandCheckNetworkTest));
                CheatCommandGroup crashGroup = connectionGroup.OpenPath("HockeyApp");
                crashGroup.Add(CheatCommand.Create("Crash Game", CommandCrashGame));
                crashGroup.Add(CheatCommand.Create("Create Exception", CommandDoException));
            
                // persona
                CheatCommandGroup group = cheatManager.OpenPath("IxlaRiaTestMain", "Persona");
                group.Add(CheatCommand.Create("Name Entry", CommandStartNameEntryTest));
                group.Add(CheatCommand.Create("Simple Persona", CommandStartPersonaTest));
                group.Add(CheatCommand.Create("Display Cached Persona", CommandDisplayCachedPersonaTest));
                {
                    CheatCommandGroup subGroup = group.OpenPath("Coppa");
                    // The third argument is the data string handed to CommandSetCoppa, which
                    // compares it against "True".
                    subGroup.Add(CheatCommand.Create("Set True", CommandSetCoppa, "True"));
                    subGroup.Add(CheatCommand.Create("Set False", CommandSetCoppa, "False"));
                }
            
                // friends
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Friends");
                // This entry and "Fetch Friends With Presence" under Presence are bound to the
                // same handler, so both run the same delayed presence fetch.
                group.Add(CheatCommand.Create("Fetch Friends", CommandFetchFriendsPresenceTest));
                {
                    CheatCommandGroup subGroup = group.OpenPath("Screens");
                    subGroup.Add(CheatCommand.Create("Show Add Friends", CommandShowAddFriends));
                    subGroup.Add(CheatCommand.Create("Show Friends", CommandShowFriends));
                }
                {
                    CheatCommandGroup subGroup = group.OpenPath("Invites");
                    subGroup.Add(CheatCommand.Create("Fetch Invites", CommandFetchInvites));
                    subGroup.Add(CheatCommand.Create("Show Invites", CommandShowInvites));
                    subGroup.Add(CheatCommand.Create("Entry Invitation Add", CommandFriendEntryInvitationAdd));
                    subGroup.Add(CheatCommand.Create("Entry Invitation Remove", CommandFriendEntryInvitationRemove));
                }
                {
                    CheatCommandGroup subGroup = group.OpenPath("Fake Friends");
                    // This entry and the 50/100/150/200 entries below share one handler. They
                    // differ only in the count string, which CommandCreateFakeFriends parses.
                    subGroup.Add(CheatCommand.Create("Create Fake Friends", CommandCreateFakeFriends, "10"));
                    subGroup.Add(CheatCommand.Create("Create UnderAge Friends", CommandCreateUnderAgeFriends));
                    subGroup.Add(CheatCommand.Create("Create Facebook Friends", CommandCreateFacebookFriends));
                    subGroup.Add(CheatCommand.Create("Add Online", CommandFriendEntryOnlineAdd));
                    subGroup.Add(CheatCommand.Create("Add Online FB", CommandFriendEntryOnlineAddFb));
                    subGroup.Add(CheatCommand.Create("Add Offline", CommandFriendEntryOfflineAdd));
                    subGroup.Add(CheatCommand.Create("Add Offline FB", CommandFriendEntryOfflineAddFb));
                    subGroup.Add(CheatCommand.Create("Create 50 Fake Friends", CommandCreateFakeFriends, "50"));
                    subGroup.Add(CheatCommand.Create("Create 100 Fake Friends", CommandCreateFakeFriends, "100"));
                    subGroup.Add(CheatCommand.Create("Create 150 Fake Friends", CommandCreateFakeFriends, "150"));
                    subGroup.Add(CheatCommand.Create("Create 200 Fake Friends", CommandCreateFakeFriends, "200"));
                    subGroup.Add(CheatCommand.Create("Add Invalid Name Friend", CommandCreateInvalidNameFriend));
                }

                // presence
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Presence");
                group.Add(CheatCommand.Create("Reconnect Presence", CommandReconnectToPresenceService));
                group.Add(CheatCommand.Create("Fetch Friends With Presence", CommandFetchFriendsPresenceTest));
                group.Add(CheatCommand.Create("Broadcast Online", CommandBroadcastStatusOnline));
                group.Add(CheatCommand.Create("Broadcast Offline", CommandBroadcastStatusOffline));
                group.Add(CheatCommand.Create("Broadcast Busy", CommandBroadcastStatusBusy));
                {
                    CheatCommandGroup subGroup = group.OpenPath("Friend Hacks");
                    // These entries target the literal display id "Fake Friend 1" or "Fake
                    // UnderAge Friend 1". They only have an effect if fake friends with those ids
                    // exist in the wrapper.
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Online", PresenceSetOpponentOnline));
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Busy", PresenceSetOpponentBusy));
                    subGroup.Add(CheatCommand.Create("Set Fake Friend 1 Offline", PresenceSetOpponentOffline));
                    subGroup.Add(CheatCommand.Create("Set UnderAge Friend 1 Online", PresenceSetUnderAgeOpponentOnline));
                    subGroup.Add(CheatCommand.Create("Set UnderAge Friend 1 Offline", PresenceSetUnderAgeOpponentOffline));
                }
            
                // social bar
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Social");
                group.Add(CheatCommand.Create("Show Social Button", ShowSocialButtonTest));
                group.Add(CheatCommand.Create("Hide Social Button", HideSocialButtonTest));
                group.Add(CheatCommand.Create("Fake Logout from Facebook", LogoutFromFacebookTest));
                group.Add(CheatCommand.Create("Google Login", GoogleSignInTest));
                group.Add(CheatCommand.Create("Google Logout", GoogleSignOutTest));
            
                // facebook
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Facebook");
                group.Add(CheatCommand.Create("Login", CommandFBLoginTest));
                group.Add(CheatCommand.Create("Logout", CommandFBLogoutTest));
            
                // challenge
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Challenge");
                group.Add(CheatCommand.Create("Decline", ChallengeDecline));
                group.Add(CheatCommand.Create("Accept", ChallengeAccept));
                {
                    CheatCommandGroup statusGroup = group.OpenPath("Opponent Status");
                    // Unlike the Friend Hacks entries, these fake presence for whatever persona
                    // ChallengeManager currently holds as CurrentPersonaID.
                    statusGroup.Add(CheatCommand.Create("Set Opponent Online", ChallengeSetOpponentOnline));
                    statusGroup.Add(CheatCommand.Create("Set Opponent Offline", ChallengeSetOpponentOffline));
                }
                {
                    // These entries inject challenge messages or invites directly into the signal
                    // bus, without a real remote opponent.
                    CheatCommandGroup fakeResponses = group.OpenPath("Faked Responses");
                    fakeResponses.Add(CheatCommand.Create("Show Fake Screen", ChallengeShowScreenFaked));
                    fakeResponses.Add(CheatCommand.Create("Invite Fake User", ChallengeInvite));
                    fakeResponses.Add(CheatCommand.Create("Invite Invalid User", ChallengeInviteInvalid));
                    fakeResponses.Add(CheatCommand.Create("Receive Fake Invite", ChallengeInviteFakeReceive));
                    fakeResponses.Add(CheatCommand.Create("Receive Bad Invite", ChallengeInviteBadReceive));
                    fakeResponses.Add(CheatCommand.Create("Receive Fake Decline", ChallengeDeclineFakeReceive));
                    fakeResponses.Add(CheatCommand.Create("Receive Fake Accept", ChallengeAcceptFakeReceive));
                    fakeResponses.Add(CheatCommand.Create("Receive Fake AutoDecline", ChallengeAcceptFakeAutoDecline));
                    fakeResponses.Add(CheatCommand.Create("Set Fake Local Meta", ChallengeFakeLocalMeta));
                }
            
                // chat
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Chat");
                group.Add(CheatCommand.Create("Fake From Friend", ReceiveFakeFriendMessage));
                group.Add(CheatCommand.Create("Connect", CommandConnectToMessagingService));
                group.Add(CheatCommand.Create("Disconnect", CommandDisconnectFromMessagingService));
                // The command labelled toaster-test calls CommandToasterTestBob3, which shows a
                // toaster locally. It does not send anything to bob3.
                group.Add(CheatCommand.Create("toaster-test", CommandToasterTestBob3));
                {
                    CheatCommandGroup subGroup = group.OpenPath("Fake Messages");
                    subGroup.Add(CheatCommand.Create("ReceiveMessage", ReceiveMessage));
                    subGroup.Add(CheatCommand.Create("ReceiveSystem", ReceiveSystemMessage));
                    subGroup.Add(CheatCommand.Create("send dir bob1", CommandTestSendMessageDirectBob1));
                    subGroup.Add(CheatCommand.Create("send dir bob2", CommandTestSendMessageDirectBob2));
                    subGroup.Add(CheatCommand.Create("send dir bob3", CommandTestSendMessageDirectBob3));
                    subGroup.Add(CheatCommand.Create("send signal test", CommandTestSentSignal));
                }
            
                // Identity
                group = cheatManager.OpenPath("IxlaRiaTestMain", "Identity");
                group.Add(CheatCommand.Create("Fake Persona Conflict", FakePersonaConflict));
                group.Add(CheatCommand.Create("Show Connection View", ShowIdentitySettingsScreen));
                 group.Add(CheatCommand.Create("Trigger Identity Reconciliation screen", ShowIdentityReconciliationScreen));

            }
        }

        /// <summary>
        /// Removes everything under the "IxlaRiaTestMain" root, which is the root every path in
        /// SubscribeCheats opens. A group opened under a different root would survive teardown.
        /// </summary>
        private void UnsubscribeCheats()
        {
            // This is guarded the same way as SubscribeCheats. When the cheat manager never
            // existed, nothing was registered and there is nothing to remove.
            if ( CarrotCheatManager.Exists )
                CarrotCheatManager.Instance.RemoveAll("IxlaRiaTestMain");
        }

        /// <summary>
        /// This dispatches OnSentDirectChatMessageSignal with a hand-built record, so listeners
        /// react as if a direct message had been sent. The chat service is never called.
        /// </summary>
        void CommandTestSentSignal(string data)
        {
            ChatEventRecord record = ChatEventRecord.CreateDirectMsg("123", "Hey! Whats up", 213123412);

            IxlaRiaInterface.DispatchSignalWithValue<OnSentDirectChatMessageSignal, ChatEventRecord>(record);
        }

         /// <summary>
         /// This pairs a fake chat record with a FriendRecord of the same id "123", so the toaster
         /// view receives a matching sender and message.
         /// </summary>
         void CommandToasterTestBob3(string data)
        {
            ChatEventRecord record = ChatEventRecord.CreateDirectMsg("123", "Hey! Whats up", 213123412);

            FriendRecord friend = new FriendRecord("123", "Pat");

            IxlaRiaInterface.DispatchSignalWithValues<ShowToasterViewSignal, ChatEventRecord,FriendRecord>(record, friend);
        }

        void CommandConnectToMessagingService(string data)
        {
            MessagingService.Connect();
        }

        void CommandDisconnectFromMessagingService(string data)
        {
            MessagingService.Disconnect();
        }

        /// <summary>
        /// The log concatenates the label and the id with no separator, so the id is appended
        /// directly after "bob1". The message itself goes through ChatService, unlike the
        /// signal-only chat cheats.
        /// </summary>
        void CommandTestSendMessageDirectBob1(string data)
        {
            IxlaRiaLog.Log("SendChat to bob1" + bob1);
            ChatService.SendMessage(bob1, "HEY BOB1: DIRECT MESSAGE");
        }

        void CommandTestSendMessageDirectBob2(string data)
        {
            IxlaRiaLog.Log("SendChat to bob2" + bob2);
            ChatService.SendMessage(bob2, "HEY BOB2: DIRECT MESSAGE");
        }

        void CommandTestSendMessageDirectBob3(string data)
        {
            IxlaRiaLog.Log("SendChat to bob3" + bob3);
            ChatService.SendMessage(bob3, "HEY BOB3: DIRECT MESSAGE");
        }

        void ShowSocialButtonTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<ShowSocialButtonSignal>();
        }

        void HideSocialButtonTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<HideSocialButtonSignal>();
        }

        /// <summary>
        /// This dispatches the success signal directly, so the app runs its post-logout path
        /// without a real Facebook logout. The Facebook group's Logout entry instead calls
        /// IxlaRiaWrapper.LogoutOfFacebook.
        /// </summary>
        void LogoutFromFacebookTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<LogoutFromFacebookSignalSuccessful>();
        }

        void GoogleSignInTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<GoogleSignInSignal>();
        }

        void GoogleSignOutTest(string data)
        {
            IxlaRiaInterface.DispatchSignal<GoogleSignOutSignal>();
        }

        /// <summary>
        /// The reconnect happens inside a coroutine after a one-second delay, not at the moment the
        /// menu entry is pressed.
        /// </summary>
        void CommandReconnectToPresenceService(string data)
        {
           CoroutineRunner.StartCoroutine(StandaloneReconnectToPresenceServiceTestScript());
        }

        void CommandConnectToFriendsNotificationTest(string data)
        {
           CoroutineRunner.StartCoroutine(StandaloneConnectToFriendsNotificationServiceTestScript());
        }

        /// <summary>
        /// The outcome is not returned here. The response carries both callbacks, and the
        /// connectivity result arrives later through CheckNetworkAvailable or
        /// CheckNetworkNotAvailable.
        /// </summary>
        void CommandCheckNetworkTest(string data)
        {
            CheckNetworkConnectivityResponse response = new CheckNetworkConnectivityResponse() { 
                NetworkConnectedAction = CheckNetworkAvailable,
                NetworkNotConnectedAction = CheckNetworkNotAvailable
            };

            IxlaRiaInterface.DispatchSignalWithValue<CheckNetworkConnectivitySignal, CheckNetworkConnectivityResponse>(response);
        }

        void CheckNetworkAvailable() 
        {
            Debug.Log("### Network Available.\n");
        }

        /// <summary>
        /// Besides logging, this case also dispatches the network-unavailable screen, so choosing
        /// "Network Test" while offline shows that screen.
        /// </summary>
        void CheckNetworkNotAvailable() 
        {
            Debug.Log("### Network Not Available.\n");
            IxlaRiaInterface.DispatchSignal<ShowNetworkNotAvailableScreenSignal>();
        }

        void CommandStartNameEntryTest(string data)
        {
           CoroutineRunner.StartCoroutine(StandaloneNameEntryTestScript());
        }

        void CommandStartPersonaTest(string data)
        {
            CoroutineRunner.StartCoroutine(SimpleNimblePersonaTestScript());
        }

        void CommandDisplayCachedPersonaTest(string data)
        {
            CoroutineRunner.StartCoroutine(SimpleNimbleDisplayCachedPersonaTestScript());
        }

        void CommandSetCoppa(string data)
        {
            // The comparison is exact and case-sensitive. "True" sets the flag, while "False",
            // "true" or null all set it to false.
            IxlaRiaUser.StaticIsCoppaCompliant = data == "True";
        }

        void CommandFetchInvites(string data)
        {
            IxlaRiaWrapper.Cheat_FetchInvitations();
        }

        void CommandShowInvites(string data)
        {
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        /// <summary>
        /// The handler name says presence, but it just starts StartFetchFriendsPresenceTest, which
        /// waits one second before fetching.
        /// </summary>
        void CommandFetchFriendsPresenceTest(string data)
        {
            CoroutineRunner.StartCoroutine(StartFetchFriendsPresenceTest());
        }

        void CommandShowAddFriends(string data)
        {
            IxlaRiaInterface.DispatchSignal<AddFriendSignal>();
        }

        void CommandShowFriends(string data)
        {
            IxlaRiaInterface.DispatchSignal<FriendScreenShowSignal>();
        }

        /// <summary>
        /// The three broadcast commands differ only in the UserPresenceStandardStatusID they pass
        /// to the wrapper's cheat broadcast.
        /// </summary>
        void CommandBroadcastStatusOnline(string data)
        {
            IxlaRiaWrapper.Cheat_BroadcastStatus(UserPresenceStandardStatusID.Online);
        }

        void CommandBroadcastStatusOffline(string data)
        {
            IxlaRiaWrapper.Cheat_BroadcastStatus(UserPresenceStandardStatusID.Offline);
        }

        void CommandBroadcastStatusBusy(string data)
        {
            IxlaRiaWrapper.Cheat_BroadcastStatus(UserPresenceStandardStatusID.Busy);
        }

        void PresenceSetOpponentOnline(string data)
        {
             IxlaRiaWrapper.Cheat_FakePresenceOnline("Fake Friend 1");
        }

        void PresenceSetOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceOffline("Fake Friend 1");
        }

        void PresenceSetOpponentBusy(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceBusy("Fake Friend 1");
        }
        
        void PresenceSetUnderAgeOpponentOnline(string data)
        {
             IxlaRiaWrapper.Cheat_FakeUnderAgePresence("Fake UnderAge Friend 1", UserPresenceStandardStatusID.Online);
        }

        void PresenceSetUnderAgeOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakeUnderAgePresence("Fake UnderAge Friend 1", UserPresenceStandardStatusID.Offline);
        }

        /// <summary>
        /// When parsing fails, nothing is created and no error is logged. For example, the "Create
        /// 50 Fake Friends" entry passes "50", so friendCount becomes 50.
        /// </summary>
        void CommandCreateFakeFriends(string data)
        {
            int friendCount = 0;
            if(int.TryParse(data, out friendCount))
            {
                IxlaRiaWrapper.CreateFakeFriends(friendCount);
            }
        }

        void CommandCreateInvalidNameFriend(string data)
        {
             // This creates a single fake friend whose name is the literal string given here, with
             // both flags set to true.
             IxlaRiaWrapper.CreateFakeFriends(1, true, true, " \uF600☃⅕⫻㏆");
        }

        /// <summary>
        /// This and CommandCreateFacebookFriends both create three fake friends. They differ only
        /// in the flag values passed to CreateFakeFriends.
        /// </summary>
        void CommandCreateUnderAgeFriends(string data)
        {
            IxlaRiaWrapper.CreateFakeFriends(3, false);
        }

        void CommandCreateFacebookFriends(string data)
        {
            IxlaRiaWrapper.CreateFakeFriends(3, true, false);
        }

        void CommandDeleteFriend(string data)
        {
            FriendRecord entry = new FriendRecord("1234", "1234");
            IxlaRiaInterface.DispatchSignalWithValue<ShowRemoveFriendSignal, FriendRecord>(entry);
        }

        /// <summary>
        /// The integer tells the friend screen which kind of cheat entry to add. The handlers here
        /// use 0 to 5, and the menu labels map them to invitation add, invitation remove, online,
        /// online FB, offline and offline FB.
        /// </summary>
        void CommandFriendEntryInvitationAdd(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(0);
            // The invitation variants refresh the invitations display right after the signal. The
            // online and offline variants do not.
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        void CommandFriendEntryInvitationRemove(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(1);
            IxlaRiaWrapper.Cheat_UpdateInvitationsDisplay();
        }

        void CommandFriendEntryOnlineAdd(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(2);
        }

        void CommandFriendEntryOnlineAddFb(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(3);
        }

        void CommandFriendEntryOfflineAdd(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(4);
        }

        void CommandFriendEntryOfflineAddFb(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<FriendScreenCheatAddEntrySignal, int>(5);
        }

        void CommandFBLoginTest(string data)
        {
            IxlaRiaWrapper.LoginToFacebook();
        }

        void CommandFBLogoutTest(string data)
        {
            IxlaRiaWrapper.LogoutOfFacebook();
        }

        /// <summary>
        /// The target id is a fixed string. The reply goes to ChallengeCallback, which ignores it.
        /// </summary>
        void ChallengeInvite(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValues<ChallengeInviteSignal,string,System.Action<Command>>("1000100000004", ChallengeCallback);
        }

        void ChallengeInviteInvalid(string data)
        {
            // This sends the same signal as ChallengeInvite, but with a target id that is not
            // taken from the friends database.
            IxlaRiaInterface.DispatchSignalWithValues<ChallengeInviteSignal, string, System.Action<Command>>("XXXXXXXXXXXXXXXX", ChallengeCallback);
        }
        
        void ChallengeShowScreenFaked(string data)
        {
            // The Count check guards the FriendRecords[0] access below. With an empty database,
            // only an error is logged.
            if(IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                IxlaRiaInterface.DispatchSignalWithValue<ChallengeShowScreenSignal,FriendRecord>(IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0]);
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't show challenge screen as you have no friends.  Sad you!");
            }
        }
        
        void ChallengeInviteFakeReceive(string data)
        {
            if(IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                // This builds an InviteToBattle event that appears to come from the first friend,
                // then feeds it to OnChallengeMessageRecievedSignal as if it had arrived from the
                // challenge service.
                NimbleService_ChallengeService.ChallengeEvent fakeEvent = new NimbleService_ChallengeService.ChallengeEvent(IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId, ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.InviteToBattle, "meta", "invalid"), 0);
                IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(fakeEvent);

                IxlaRiaLog.Log("Challenge Fake Receive");
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't be invited as you have no friends.  Sad you!");
            }
        }
        
        void ChallengeInviteBadReceive(string data)
        {
            // The sender id is not read from the friends database, so this tests how the receive
            // path handles an invite from an unknown persona. No friend check is needed.
            NimbleService_ChallengeService.ChallengeEvent fakeEvent = new NimbleService_ChallengeService.ChallengeEvent("XXXXXXXXXXXXXXXX", ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.InviteToBattle, "meta", "invalid"), 0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(fakeEvent);
        }

        /// <summary>
        /// This is used as the completion callback for the invite, accept and decline signals. It
        /// does nothing with the Command it receives.
        /// </summary>
        void ChallengeCallback(Command command)
        {
        }
        
        void ChallengeAcceptFakeReceive(string data)
        {
            // The sender is ChallengeManager.CurrentPersonaID, so the fake AcceptBattle answers
            // whichever challenge the manager currently tracks. This handler has no
            // friends-database check.
            NimbleService_ChallengeService.ChallengeEvent fakeEvent = new NimbleService_ChallengeService.ChallengeEvent(ChallengeManager.CurrentPersonaID, ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.AcceptBattle, "meta", "invalid"), 0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(fakeEvent);
        }
        
        void ChallengeAcceptFakeAutoDecline(string data)
        {
            if(IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                // The first friend in the database stands in as the opponent for both the local
                // simulation and the outgoing message.
                string opponentPersonaId = IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId;

                // The local auto-decline is simulated before the real auto-decline message is sent
                // to the same persona.
                ChallengeManager.SimulateLocalAutoDeclineMessage(opponentPersonaId);
                ChallengeManager.SendAutoDeclineMessage(opponentPersonaId);
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't send fake auto decline as you have no friends.  Sad you!");
            }

        }
        
        void ChallengeDeclineFakeReceive(string data)
        {
            // This mirrors ChallengeAcceptFakeReceive, but with CancelBattle as the message type.
            NimbleService_ChallengeService.ChallengeEvent fakeEvent = new NimbleService_ChallengeService.ChallengeEvent(ChallengeManager.CurrentPersonaID, ChallengeMessage.BuildChallengeMessage(NimbleCommands.NimbleChallengeMessage.CancelBattle, "meta", "invalid"), 0);
            IxlaRiaInterface.DispatchSignalWithValue<OnChallengeMessageRecievedSignal, NimbleService_ChallengeService.ChallengeEvent>(fakeEvent);
        }
        
        void ChallengeFakeLocalMeta(string data)
        {
            // This overwrites the local player's challenge metadata with a fixed marker value.
            ChallengeManager.GameMetadataPlayer = "TEST_META";
        }

        void ChallengeSetOpponentOnline(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceOnline(ChallengeManager.CurrentPersonaID);
        }

        void ChallengeSetOpponentOffline(string data)
        {
            IxlaRiaWrapper.Cheat_FakePresenceOffline(ChallengeManager.CurrentPersonaID);
        }

        /// <summary>
        /// ChallengeAccept and ChallengeDecline dispatch their signals without a target. The signal
        /// handlers decide which challenge is affected.
        /// </summary>
        void ChallengeAccept(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<ChallengeAcceptSignal,System.Action<Command>> (ChallengeCallback);
        }

        void ChallengeDecline(string data)
        {
            IxlaRiaInterface.DispatchSignalWithValue<ChallengeDeclineSignal, System.Action<Command>>(ChallengeCallback);
        }

        void FakePersonaConflict(string data)
        {
            IxlaRiaInterface.DispatchSignal<FakeIdentityConflictSignal>();
        }

        void ShowIdentitySettingsScreen(string data)
        {
            // The bool value passed with the signal is false here. Its meaning is decided by the
            // screen's signal handler.
            IxlaRiaInterface.DispatchSignalWithValue<ShowIdentitySettingsScreenSignal,bool>(false);
        }
    
        void ShowIdentityReconciliationScreen(string data)
        {
            IxlaRiaInterface.DispatchSignal<ReconcilePersonaConflictSignal>();
        }
        /// <summary>
        /// The steps are request persona, wait 0.5s, show the cached persona, wait 0.5s, then open
        /// name entry. The waits are fixed delays, not completions of RequestPersona.
        /// </summary>
        IEnumerator StandaloneNameEntryTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("IxlaRiaTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            Debug.Log("@@@@@ NimbleTest: Grabbing current persona.");
            IxlaRiaWrapper.RequestPersona();
            yield return new WaitForSeconds(0.5f);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.DisplayCachedPersona();
            yield return new WaitForSeconds(0.5f);

            // NameSelected is handed over as the callback, so the result of the name entry screen
            // arrives there later, after this coroutine has ended.
            ShowNameEntryScreenResponse response = new ShowNameEntryScreenResponse() { NameSelectedAction = NameSelected };

            IxlaRiaInterface.DispatchSignalWithValue<ShowNameEntryScreenSignal, ShowNameEntryScreenResponse>(response);
        }

        /// <summary>
        /// The count comes from the name entry screen's callback. The log labels it as the number
        /// of attempts.
        /// </summary>
        void NameSelected(int wrongNameCount)
        {
            Debug.Log("### Name selected, took " + wrongNameCount + " attempts.\n");
        }

        /// <summary>
        /// This does the same request-then-display sequence as the name entry script, with
        /// one-second delays and no screen at the end.
        /// </summary>
        IEnumerator SimpleNimblePersonaTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("IxlaRiaTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            Debug.Log("@@@@@ NimbleTest: Grabbing current persona.");
            IxlaRiaWrapper.RequestPersona();
            yield return new WaitForSeconds(1);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.DisplayCachedPersona();
            yield return new WaitForSeconds(1);
        }

        /// <summary>
        /// This only displays what is cached, after a one-second pause. It never calls
        /// RequestPersona first.
        /// </summary>
        IEnumerator SimpleNimbleDisplayCachedPersonaTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("NimbleTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            yield return new WaitForSeconds(1);

            Debug.Log("@@@@@ NimbleTest: Display current persona.");
            IxlaRiaWrapper.DisplayCachedPersona();
        }

        IEnumerator StandaloneReconnectToPresenceServiceTestScript()
        {
            yield return new WaitForSeconds(1);

            IxlaRiaLog.Log("=> Connect to Presence Service ");

            IxlaRiaWrapper.Cheat_ReconnectToNimblePresenceService();
        }

        /// <summary>
        /// The callback passed to the wrapper is HandleFriendsNotificationCallback, so incoming
        /// friend notifications from this connection are only logged.
        /// </summary>
        IEnumerator StandaloneConnectToFriendsNotificationServiceTestScript()
        {
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");
            Debug.Log("NimbleTest Start.\n");
            Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@");

            yield return new WaitForSeconds(1);

            IxlaRiaLog.Log("=> Connect to and set callback for the Friends Notification Service in IxlaRiaTestMain");

            IxlaRiaWrapper.Cheat_ConnectToFriendsNotificationService(HandleFriendsNotificationCallback);
        }
        
        IEnumerator StartFetchFriendsPresenceTest()
        {
            yield return new WaitForSeconds(1);
            // The two arguments 0 and 10 are passed to the wrapper's sorted fetch as given.
            IxlaRiaWrapper.Cheat_FetchFriendsListSortedByPresence(0, 10);
        }

        /// <summary>
        /// This is public so it can be passed out as a delegate. It only logs the sender name,
        /// persona id and notification type.
        /// </summary>
        public void HandleFriendsNotificationCallback(NimbleBridge_FriendsNotificationService.FriendsNotification notification)
        {
            IxlaRiaLog.Log("Received notification: " + notification.fromDisplayName + ", " + notification.fromPersonaId + ", " + notification.type.ToString());
        }

        void ReceiveMessage(string data)
        {
            // The array is rebuilt on every call. Only the entry at ReceiveMessageCount is
            // dispatched, so repeated presses cycle through the three messages.
            ChatEventRecord[] records = new ChatEventRecord[]{
                ChatEventRecord.CreateDirectMsg("Fake Friend 1", "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write.", 12334),
                ChatEventRecord.CreateDirectMsg("Fake Friend 2", "This is a short line fo text.", 1233444),
                ChatEventRecord.CreateDirectMsg("Fake Friend 3", "Sweet Bananas I can't beleive that.....", 12334444),
            };

            // This dispatches straight to OnChatMessageReceivedSignal, bypassing the messaging
            // service, so the UI sees an incoming message with no network traffic.
            IxlaRiaInterface.DispatchSignalWithValue<OnChatMessageReceivedSignal, ChatEventRecord>(records[ReceiveMessageCount]);

            IxlaRiaLog.Log("message cnt: " + ReceiveMessageCount);
            IxlaRiaLog.Log("message: " + records[ReceiveMessageCount].Message);

            // This advances and wraps the shared index. On the third press the index is 2; it
            // becomes 3, which is greater than 2, so it resets to 0.
            ReceiveMessageCount +=1;
            if (ReceiveMessageCount > 2)
            {
                ReceiveMessageCount = 0;
            }
        }
        
        void ReceiveFakeFriendMessage(string data)
        {
            if(IxlaRiaWrapper.GetFriendsDatabase().Count > 0)
            {
                // The first friend's real persona id is used as the sender for all three variants,
                // so the message matches an entry in the friends list.
                string friendId = IxlaRiaWrapper.GetFriendsDatabase().FriendRecords[0].PersonaId;
                ChatEventRecord[] records = new ChatEventRecord[]{
                    ChatEventRecord.CreateDirectMsg(friendId, "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write.", 12334),
                    ChatEventRecord.CreateDirectMsg(friendId, "This is a short line fo text.", 1233444),
                    ChatEventRecord.CreateDirectMsg(friendId, "Sweet Bananas I can't beleive that.....", 12334444),
                };

                // This reads the shared index without advancing it, so it repeats whichever
                // variant ReceiveMessage or ReceiveSystemMessage would show next.
                IxlaRiaInterface.DispatchSignalWithValue<OnChatMessageReceivedSignal, ChatEventRecord>(records[ReceiveMessageCount]);
            }
            else
            {
                IxlaRiaLog.LogError("Cheat : Can't get fake message as you have no friends.  Sad you!");
            }
        }

        void ReceiveSystemMessage(string data)
        {
            // This matches ReceiveMessage except that the records are built as incoming system
            // messages. It advances the same shared counter, so presses of the two commands
            // interleave in one 0-1-2 cycle.
            ChatEventRecord[] records = new ChatEventRecord[]{
                ChatEventRecord.CreateIncomingSystemInternalMsg("Fake Friend 1", "Hey my friend this is a very long line of text to see if it gets truncated. Sometimes you need to write and write.", 12334),
                ChatEventRecord.CreateIncomingSystemInternalMsg("Fake Friend 2", "This is a short line fo text.", 1233444),
                ChatEventRecord.CreateIncomingSystemInternalMsg("Fake Friend 3", "Sweet Bananas I can't beleive that.....", 12334444),
            };

            IxlaRiaInterface.DispatchSignalWithValue<OnChatMessageReceivedSignal, ChatEventRecord>(records[ReceiveMessageCount]);

            IxlaRiaLog.Log("message cnt: " + ReceiveMessageCount);
            IxlaRiaLog.Log("message: " + records[ReceiveMessageCount].Message);

            ReceiveMessageCount +=1;
            if (ReceiveMessageCount > 2)
            {
                ReceiveMessageCount = 0;
            }
        }
        
        /// <summary>
        /// This is reached from the "Crash Game" entry. It starts recursion that never returns.
        /// </summary>
        void CommandCrashGame(string data)
        {
            Crash(0);
        }
        
        void Crash(int i)
        {
            // The post-increment passes the value before incrementing, so every call receives 0.
            // There is no exit condition, so the call stack grows until the runtime stops the
            // process.
            Crash(i++);
        }
        
        void CommandDoException(string data)
        {
            // This throws inside the cheat handler, so the exception propagates out to whatever
            // invoked the command.
            throw new System.Exception("IxlaRia Custom Exception");
        }
    }
}
