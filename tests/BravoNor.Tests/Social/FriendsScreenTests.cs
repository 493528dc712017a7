using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BravoNor.Tests.Collection;
using BravoNor.UI;
using IxlaRia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Social
{
    /// <summary>
    /// The friends screen on a run with social on in the served remote config: the top HUD's chat icon opens the
    /// friends list, whose add-friend button opens the add-friend entry; a friend request sent from it and accepted
    /// by the other player (the SDK stand-in's in-memory user) puts the friend in the list.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class FriendsScreenTests
    {
        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_addUser(string personaId, string displayName);

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_inviteFrom(string personaId);

        [Fact]
        public void The_friends_screen_opens_with_the_friend_list_and_the_add_friend_entry()
        {
            string configFile = RunningApp.WriteSocialOnConfig();
            string friendId = "friend-" + Guid.NewGuid().ToString("N");
            string friendName = "Dana" + new System.Random().Next(1000, 9999);
            NimbleStub_addUser(friendId, friendName);
            try
            {
                // The first-run sign-in offer (Prefabs/UI/InitialLoginPrompt, the start's screen) is taken as seen.
                using (var app = new RunningApp(AppStartStage.LandingScreenShown, () => PlayerPrefs.SetInt("SeenLoginPrompt", 1), "--config", configFile))
                {
                    RunningApp.Tap(UnityEngine.Object.FindObjectOfType<HudView>().ChatIconView.gameObject);
                    Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<FriendsMenuView>() != null, 30), "the friends list is shown");
                    RunningApp.RunFramesUntil(() => false, 1);
                    FriendsMenuView friends = UnityEngine.Object.FindObjectOfType<FriendsMenuView>();

                    RunningApp.Tap(friends.GetComponentInChildren<FriendsMenuHeaderView>().AddFriendsButton.gameObject);
                    Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AddFriendView>() != null, 30), "the add-friend entry is shown");
                    RunningApp.RunFramesUntil(() => false, 1);
                    AddFriendView addFriend = UnityEngine.Object.FindObjectOfType<AddFriendView>();
                    Assert.False(addFriend.SubmitButton.interactable);
                    addFriend.NameEntryInput.text = friendName;
                    Assert.True(addFriend.SubmitButton.interactable, "a valid name can be sent");
                    RunningApp.Tap(addFriend.SubmitButton.gameObject);
                    Assert.True(RunningApp.RunFramesUntil(() => addFriend.SuccessText.activeSelf, 30), "the request is sent");

                    NimbleStub_inviteFrom(friendId);
                    Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectsOfType<FriendEntryView>().Any(entry => entry.Title.text == friendName), 30), "the friend is in the list");
                    Assert.Contains("1", new[] { friends.OnlineListView.CountText.text, friends.OfflineListView.CountText.text });
                }
            }
            finally
            {
                File.Delete(configFile);
            }
        }
    }
}
