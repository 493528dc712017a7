extern alias PlayerStandIn;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// Telemetry on a run: the app started as the player starts it, against the stand-in server
    /// serving the shipped remote config; the metrics of the start reach the server's intake.
    /// (Not in the start's collection: its start runs first, on a clean process.)
    /// </summary>
    public class TelemetryTests
    {
        static readonly string[] AppObjects = { "ApplicationRoot", "Main Camera", "SoundManager" };

        static GameObject[] Roots()
        {
            return UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
        }

        [Fact]
        public void The_start_sends_its_session_metrics_to_the_intake_the_shipped_remote_config_samples()
        {
            string run = Path.Combine(Path.GetTempPath(), "telemetry-" + Guid.NewGuid().ToString("N"));
            string previousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", run);
            // The app's objects that the start adds are taken down after; the libraries' own objects
            // stay, as their classes keep them.
            var rootsBefore = new System.Collections.Generic.HashSet<GameObject>(Roots());
            try
            {
                using (var server = new GameServerProcess())
                using (var http = new HttpClient())
                {
                    PlayerPrefs.DeleteAll();
                    PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, server.BaseUrl);
                    PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, server.BaseUrl + "gats");
                    PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
                    PlayerLoop.RunFrame();

                    JArray received = new JArray();
                    var clock = Stopwatch.StartNew();
                    while (!received.Any(m => (string)m["MetricsType"] == "SessionStart") && clock.Elapsed.TotalSeconds < 60)
                    {
                        for (int i = 0; i < 50; i++)
                        {
                            PlayerLoop.RunFrame();
                            System.Threading.Thread.Sleep(1);
                        }
                        received = JArray.Parse(http.GetStringAsync(server.BaseUrl + "metrics/received").Result);
                    }

                    JToken session = received.First(m => (string)m["MetricsType"] == "SessionStart");
                    Assert.Equal(1.0, (double)session["SamplingProb"]);
                    Assert.False(string.IsNullOrEmpty((string)session["PlayerID"]));
                }
            }
            finally
            {
                foreach (GameObject root in Roots().Where(r => !rootsBefore.Contains(r) && AppObjects.Contains(r.name)))
                {
                    UnityEngine.Object.Destroy(root);
                }
                PlayerLoop.RunFrame();
                PlayerPrefs.DeleteAll();
                Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", previousRun);
            }
        }
    }
}
