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
    // Shares the native SDK stand-in with NimbleBridgeTests, so it runs in the same collection.
    [Collection("NimbleSdk")]
    public class IxlaRiaSocialTests
    {
        const string BobId = "2000000001";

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
                Assert.True(clock.ElapsedMilliseconds < 5000, "the social flow never got there");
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
    }
}
