using System.Linq;
using System.Net.Http;
using BravoNor.AutomationServer;
using BravoNor.CopernicusEvents;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.LandingScreen;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using BravoNor.Tests.Collection;
using BravoNor.Tests.Networking;
using BravoNor.VersusScreen;
using IxlaRia;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Pvp
{
    /// <summary>
    /// PvP from the landing screen as a player reaches it: the arena opens (social on, after the
    /// player enters a name) the mode select screen, where the player
    /// picks a side and a mode; its play button the matchmaking overlay, which searches on the stand-in server until a second client searches too,
    /// reporting the search's progress through the app's telemetry client to the stand-in server's intake.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class PvpScreenTests
    {
        [System.Runtime.InteropServices.DllImport("NimbleCInterface")]
        static extern void NimbleStub_restoreDisplayName(string displayName);

        [Fact]
        public void Matchmaking_from_the_mode_select_screen_is_matched_with_a_second_client()
        {
            string configFile = RunningApp.WriteSocialOnConfig();
            // The first-run sign-in offer (Prefabs/UI/InitialLoginPrompt, the start's screen) is taken as seen.
            using (var app = new RunningApp(AppStartStage.LandingScreenShown, () => PlayerPrefs.SetInt("SeenLoginPrompt", 1), "--config", configFile))
            {
                System.IO.File.Delete(configFile);
                // The name is the SDK stand-in's, kept for the process: it is given back after the test.
                string previousName = IxlaRiaWrapper.Instance.NimbleNexus.GetDisplayName();
                try
                {
                    // As testers gave a player the cards for a deck: the AddCardToInventory cheat; then the deck the game
                    // builds for a hero the player gets (as a hero reward does).
                    new AutomationCheatRequestHandler(app.Binder).StartCheat(new AutomationCheatRequest { Type = AutomationRequestType.Cheat, Command = AutomationCheatCommandType.AddCardToInventory, Parameter = "101,102,103,104,111,112,113,114,115,116:4" }, new AutomationServerController { InjectionBinder = app.Binder });
                    app.Binder.GetInstance<EnsureDeckExistsForHeroSignal>().Dispatch("Penelopea");
                    RunningApp.Tap(Object.FindObjectOfType<LandingScreenArenaView>().transform.Find("Button").gameObject);
                    // With social on, a player who has not chosen a name enters one first.
                    Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<NameEntryView>() != null, 30), "the name entry is shown");
                    RunningApp.RunFramesUntil(() => false, 1);
                    NameEntryView nameEntry = Object.FindObjectOfType<NameEntryView>();
                    nameEntry.NameEntryInput.text = "Arena" + new System.Random().Next(1000, 9999);
                    RunningApp.Tap(nameEntry.SubmitButton.gameObject);
                    Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<PvpModeSelectView>() != null, 30), "the mode select screen is shown");
                    Assert.Equal(nameEntry.NameEntryInput.text, app.Binder.GetInstance<BravoNor.Social.SocialService>().GetPersonaNameSetByUser());
                    RunningApp.RunFramesUntil(() => false, 1);
                    PvpModeSelectView modeSelect = Object.FindObjectOfType<PvpModeSelectView>();
                    RunningApp.Tap(modeSelect.FactionSelectView.PlantButton.gameObject);
                    RunningApp.Tap(modeSelect.NavigationView.CasualButton.gameObject);
                    Assert.True(modeSelect.CasualView.PlayButton.interactable, "the player's deck can play");

                    RunningApp.Tap(modeSelect.CasualView.PlayButton.gameObject);
                    PvpModel model = app.Binder.GetInstance<PvpModel>();
                    Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<MatchmakingView>() != null && model.IsCurrentlyMatchmaking, 30), "the matchmaking overlay searches");

                    MatchmakingView overlay = Object.FindObjectOfType<MatchmakingView>();
                    Assert.True(overlay.SearchingDialog.GetComponent<Animator>().GetBool(AnimatorParameters.IsActiveBool.Id), "the searching dialog is shown");

                    var loop = new FrameLoop();
                    var opponent = new PvpTestClient(loop, app.Server.BaseUrl, "second-client", FactionType.Zombies, Enumerable.Range(201, 10).ToDictionary(card => card, card => 4));
                    opponent.Model.Mode = PvpMode.Casual;
                    opponent.Get<IMatchmakingClient>().FindMatchAsync();
                    // The app's frames and the second client's routines run together until both are matched.
                    loop.RunUntil(() =>
                    {
                        PlayerLoop.RunFrame();
                        return model.OpponentSelectionData != null && opponent.Model.OpponentSelectionData != null;
                    }, 30);
                    Assert.Equal("second-client", model.OpponentSelectionData.PlayerId);
                    Assert.Equal(model.PlayerSelectionData.PlayerId, opponent.Model.OpponentSelectionData.PlayerId);
                    Assert.False(model.IsCurrentlyMatchmaking);
                    // The app's trackers saw the search through: time to match, and the progress metrics from polling
                    // through the im-here step to match made under one session, as the intake received them.
                    Assert.True(app.Get<CopernicusGameplayEvent>().TimeToMatch > 0);
                    JToken[] progress = null;
                    using (var http = new HttpClient())
                    {
                        Assert.True(RunningApp.RunFramesUntil(() =>
                        {
                            progress = JArray.Parse(http.GetStringAsync(app.Server.BaseUrl + "metrics/received").Result)
                                .Where(metric => (string)metric["MetricsType"] == PvPMatchProgressTracker.PVP_MM_PROGRESS_TABLE).ToArray();
                            return progress.Any(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_EVENT_KEY] == PvPMatchProgressMetricsEvent.MatchMade.ToString());
                        }, 30), "the match made reaches the intake");
                    }
                    Assert.Equal(
                        new[] { PvPMatchProgressMetricsEvent.MatchPollingStart, PvPMatchProgressMetricsEvent.ImHereStart, PvPMatchProgressMetricsEvent.MatchMade }.Select(e => e.ToString()),
                        progress.Take(3).Select(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_EVENT_KEY]));
                    Assert.Single(progress.Select(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_GUID_KEY]).Distinct());
                    // Matched, the overlay plays its searching dialog out and the versus screen shows while the match
                    // loads (its board scenes are the engine's), with the player's name on the player's side.
                    string playerName = app.Binder.GetInstance<BravoNor.Social.SocialService>().GetPersonaNameSetByUser();
                    Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<VersusScreenView>()?.PlantPlayerName.text == playerName, 30), "the versus screen is shown");
                }
                finally
                {
                    NimbleStub_restoreDisplayName(previousName);
                }
            }
        }
    }
}
