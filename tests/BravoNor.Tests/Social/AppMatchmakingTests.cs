using System.Linq;
using System.Net.Http;
using BravoNor.AutomationServer;
using BravoNor.CopernicusEvents;
using BravoNor.Decks;
using BravoNor.Engine;
using BravoNor.LandingScreen;
using BravoNor.Multiplayer.Networking;
using BravoNor.PVP;
using BravoNor.Tests.Collection;
using BravoNor.Tests.Networking;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Social
{
    /// <summary>
    /// PvP matchmaking's telemetry as the app sends it: a search started as the mode select screen's play
    /// button starts it, in the running app, is reported by the app's trackers through its telemetry client to
    /// the stand-in server's intake.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class AppMatchmakingTests
    {
        [Fact]
        public void A_search_matched_through_the_app_reports_its_progress_under_one_session_to_the_telemetry_intake()
        {
            using (var app = new RunningApp(AppStartStage.LandingScreenShown))
            using (var http = new HttpClient())
            {
                // A plant deck, as testers gave a player one: the AddCardToInventory cheat and the deck the game builds for
                // a hero the player gets. The arena (social off: no name to enter) opens the mode select screen, whose
                // side, mode and play buttons start the search.
                new AutomationCheatRequestHandler(app.Binder).StartCheat(new AutomationCheatRequest { Type = AutomationRequestType.Cheat, Command = AutomationCheatCommandType.AddCardToInventory, Parameter = "101,102,103,104,111,112,113,114,115,116:4" }, new AutomationServerController { InjectionBinder = app.Binder });
                app.Get<EnsureDeckExistsForHeroSignal>().Dispatch("Penelopea");
                RunningApp.Tap(Object.FindObjectOfType<LandingScreenArenaView>().transform.Find("Button").gameObject);
                Assert.True(RunningApp.RunFramesUntil(() => Object.FindObjectOfType<PvpModeSelectView>() != null, 30), "the mode select screen is shown");
                RunningApp.RunFramesUntil(() => false, 1);
                PvpModeSelectView modeSelect = Object.FindObjectOfType<PvpModeSelectView>();
                RunningApp.Tap(modeSelect.FactionSelectView.PlantButton.gameObject);
                RunningApp.Tap(modeSelect.NavigationView.CasualButton.gameObject);
                RunningApp.Tap(modeSelect.CasualView.PlayButton.gameObject);
                PvpModel model = app.Get<PvpModel>();
                Assert.True(RunningApp.RunFramesUntil(() => model.IsCurrentlyMatchmaking, 30), "the app searches");

                var loop = new FrameLoop();
                var opponent = new PvpTestClient(loop, app.Server.BaseUrl, "second-client", FactionType.Zombies, Enumerable.Range(201, 10).ToDictionary(card => card, card => 4));
                opponent.Model.Mode = PvpMode.Casual;
                opponent.Get<IMatchmakingClient>().FindMatchAsync();
                loop.RunUntil(() =>
                {
                    PlayerLoop.RunFrame();
                    return model.OpponentSelectionData != null && opponent.Model.OpponentSelectionData != null;
                }, 30);

                // The app's trackers saw the search through: time to match, and the progress metrics from polling
                // through the im-here step to match made under one session, as the intake received them.
                Assert.True(app.Get<CopernicusGameplayEvent>().TimeToMatch > 0);
                JToken[] progress = null;
                Assert.True(RunningApp.RunFramesUntil(() =>
                {
                    progress = JArray.Parse(http.GetStringAsync(app.Server.BaseUrl + "metrics/received").Result)
                        .Where(metric => (string)metric["MetricsType"] == PvPMatchProgressTracker.PVP_MM_PROGRESS_TABLE).ToArray();
                    return progress.Any(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_EVENT_KEY] == PvPMatchProgressMetricsEvent.MatchMade.ToString());
                }, 30), "the match made reaches the intake");
                Assert.Equal(
                    new[] { PvPMatchProgressMetricsEvent.MatchPollingStart, PvPMatchProgressMetricsEvent.ImHereStart, PvPMatchProgressMetricsEvent.MatchMade }.Select(e => e.ToString()),
                    progress.Take(3).Select(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_EVENT_KEY]));
                Assert.Single(progress.Select(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_GUID_KEY]).Distinct());
            }
        }
    }
}
