using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Carrot;
using IxlaRia;
using NimbleCommands;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.IxlaRia
{
    // The native SDK stand-in and the engine's player loop are one per process: the classes that
    // drive them run in this collection, alone.
    [CollectionDefinition("NimbleSdk", DisableParallelization = true)]
    public class NimbleSdkCollection
    {
    }

    [Collection("NimbleSdk")]
    public class IxlaRiaSocialTests
    {
        const string BobId = "2000000001";
        const string CarolId = "2000000002";
        const string DaveId = "2000000003";

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_addUser(string personaId, string displayName);

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_inviteFrom(string personaId);

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_receiveCustomMessage(string fromPersonaId, string customType, string payload);

        static IxlaRiaInterface ixlaRia;

        // Runs frames (the engine's loop pumps the SDK's callbacks) until the condition holds.
        static void RunFramesUntil(Func<bool> done)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(clock.ElapsedMilliseconds < 30000, "the social flow never got there");
                PlayerLoop.RunFrame();
            }
        }

        // The app's social root, signed in through the identity flow (once for the class).
        static IxlaRiaInterface SignedIn()
        {
            if (ixlaRia == null)
            {
                ixlaRia = new GameObject("IxlaRiaRoot").AddComponent<IxlaRiaInterface>();
                PlayerLoop.RunFrame();
                IxlaRiaWrapper.Instance.StartIdentityFlow();
                RunFramesUntil(() => ixlaRia.IsNimbleInitializeInvoked());
            }
            return ixlaRia;
        }

        static string RunCommand(Carrot.Command command)
        {
            string status = null;
            IxlaRiaWrapper.Instance.StartNimbleCommand("test", command, done => status = done.Status);
            RunFramesUntil(() => status != null);
            return status;
        }

        [Fact]
        public void IdentityFlowSignsInAndKeepsThePersona()
        {
            IxlaRiaInterface social = SignedIn();

            Assert.True(social.IsPersonaAvailable());
            Assert.False(social.HasPersonaNameBeenSet());
            Assert.Equal(IxlaRiaWrapper.Instance.NimbleNexus.GetDisplayName(), social.GetPersonaName());
        }

        [Fact]
        public void FriendRequestByNameBecomesAFriendOnceAccepted()
        {
            SignedIn();
            NimbleStub_addUser(BobId, "Bob");

            Assert.Equal(CommandStatus.Success, RunCommand(new NimbleCommand_Friend_SendAddRequest("bob")));
            NimbleStub_inviteFrom(BobId);
            Assert.Equal(CommandStatus.Success, RunCommand(new NimbleCommand_FetchFriendsAndSubscribeToPresence()));

            FriendRecord bob = IxlaRiaWrapper.Instance.GetFriendsDatabase().GetRecordForPersonaId(BobId);
            Assert.Equal("Bob", bob.DisplayName);
            Assert.Equal(NimbleCommandStatus.Fail_InviteeAlreadyFriend, RunCommand(new NimbleCommand_Friend_SendAddRequest("Bob")));
            Assert.Equal(NimbleCommandStatus.Fail_InviteeIsSelf, RunCommand(new NimbleCommand_Friend_SendAddRequest(IxlaRiaWrapper.Instance.NimbleNexus.GetDisplayName())));
            Assert.Equal(NimbleCommandStatus.Fail_PersonaNameInvalid, RunCommand(new NimbleCommand_Friend_SendAddRequest("Nobody")));
        }

        [Fact]
        public void FetchingInboundInvitationsFillsTheInvitationsAndCompletes()
        {
            SignedIn();
            NimbleStub_addUser(DaveId, "Dave");
            NimbleStub_inviteFrom(DaveId);

            Assert.Equal(CommandStatus.Success, RunCommand(new NimbleCommand_UpdateInvitationsDatabase()));
            Assert.Equal("Dave", IxlaRiaWrapper.Instance.GetInvitationsDatabase().GetRecordForPersonaId(DaveId).DisplayName);
        }

        [Fact]
        public void FriendsChatMessageArrivesUnreadUntilRead()
        {
            IxlaRiaInterface social = SignedIn();
            NimbleStub_addUser(CarolId, "Carol");
            RunCommand(new NimbleCommand_Friend_SendAddRequest("Carol"));
            NimbleStub_inviteFrom(CarolId);
            NimbleBridge_AgeCompliance.setBirthdate(DateTime.UtcNow.AddYears(-20));
            social.DispatchSignal<AgeGateSelectionCompleteSignal>();
            IxlaRiaWrapper.Instance.SetupSocial();
            BootstrapController bootstrap = social.GetInstance<BootstrapController>();
            RunFramesUntil(() => !bootstrap.IsConnectionInProgress && IxlaRiaWrapper.Instance.GetFriendsDatabase().IsKeyPresentInFriendsMap(CarolId));
            int unreadBefore = social.ChatGetUnreadMessageCount();

            NimbleStub_receiveCustomMessage(CarolId, "chat", "hello");
            RunFramesUntil(() => social.ChatGetUnreadMessageCount() == unreadBefore + 1);

            ChatLog log = IxlaRiaWrapper.Instance.GetChatDatabase().GetChatLogForPersonaId(CarolId);
            Assert.Equal("hello", log.Log[log.Log.Count - 1].Message);
            Assert.True(IxlaRiaWrapper.Instance.GetFriendsDatabase().GetRecordForPersonaId(CarolId).HasUnreadMessages());
            IxlaRiaWrapper.Instance.GetChatDatabase().MarkAllRead(CarolId);
            Assert.Equal(0, social.ChatGetUnreadMessageCount());
        }
    }
}
