using System.Linq;
using BravoNor.AutomationServer;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.Social;
using BravoNor.Tests.Collection;
using BravoNor.Tests.Networking;
using BravoNor.VersusScreen;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Social
{
    /// <summary>
    /// A friend challenge from the challenge screen (Prefabs/UI/ManualChallengeScreen, the debug menu's entry): the
    /// player challenges the friend's persona id, the overlay waits on the stand-in server until the friend challenges
    /// back, and both are matched into the versus screen.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class FriendChallengeTests
    {
        [Fact]
        public void A_challenge_from_the_challenge_screen_is_matched_when_the_friend_challenges_back()
        {
            // The first-run sign-in offer (Prefabs/UI/InitialLoginPrompt, the start's screen) is taken as seen.
            using (var app = new RunningApp(AppStartStage.LandingScreenShown, () => PlayerPrefs.SetInt("SeenLoginPrompt", 1)))
            {
                // A plant deck, as testers gave a player one: the AddCardToInventory cheat and the deck the game builds for
                // a hero the player gets.
                new AutomationCheatRequestHandler(app.Binder).StartCheat(new AutomationCheatRequest { Type = AutomationRequestType.Cheat, Command = AutomationCheatCommandType.AddCardToInventory, Parameter = "101,102,103,104,111,112,113,114,115,116:4" }, new AutomationServerController { InjectionBinder = app.Binder });
                app.Binder.GetInstance<EnsureDeckExistsForHeroSignal>().Dispatch("Penelopea");

                app.Binder.GetInstance<ShowManualChallengeScreenSignal>().Dispatch();
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<ManualChallengeView>() != null, 30), "the challenge screen is shown");
                RunningApp.RunFramesUntil(() => false, 1);
                ManualChallengeView challenge = Object.FindObjectOfType<ManualChallengeView>();
                string playerId = challenge.MyPersonaIdLabel.text;
                Assert.False(string.IsNullOrEmpty(playerId));
                challenge.OpponentPersonaId.text = "challenged-friend";
                RunningApp.Tap(challenge.transform.Find("Challenge").gameObject);
                PvpModel model = app.Binder.GetInstance<PvpModel>();
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<MatchmakingView>() != null && model.IsCurrentlyMatchmaking, 30), "the overlay waits for the friend");
                Assert.Equal(PvpMode.Challenge, model.Mode);

                var loop = new FrameLoop();
                var friend = new PvpTestClient(loop, app.Server.BaseUrl, "challenged-friend", FactionType.Zombies, Enumerable.Range(201, 10).ToDictionary(card => card, card => 4));
                friend.Model.Mode = PvpMode.Challenge;
                friend.Get<IChallengeMatchmakingClient>().CreateChallengeAsync(playerId);
                loop.RunUntil(() =>
                {
                    PlayerLoop.RunFrame();
                    return model.OpponentSelectionData != null && friend.Model.OpponentSelectionData != null;
                }, 30);
                Assert.Equal("challenged-friend", model.OpponentSelectionData.PlayerId);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<VersusScreenView>() != null, 30), "the versus screen is shown");
            }
        }
    }
}
