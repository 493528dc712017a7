extern alias PlayerStandIn;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.LandingScreen;
using BravoNor.SplashScreen;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using Newtonsoft.Json.Linq;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// The app from its start: the Application scene with the AppRoot, as the player loads it, on a
    /// new device against the stand-in server serving the shipped content. The start sequence
    /// stops at the age gate until the player answers it, then runs on to HideInitScreen and the
    /// prologue. The player's touches come through the app's automation server, as a tester's do.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class StartSequenceTests
    {
        static bool RunFramesUntil(Func<bool> done, int seconds)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                {
                    return false;
                }
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        static string RepositoryRoot()
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            return root.FullName;
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Sends one request to the automation server over the tester's connection and runs frames
        /// (it answers from the main thread) until the whole reply is in; its ResponseMessage.
        /// </summary>
        static JObject Request(NetworkStream stream, string json)
        {
            byte[] body = Encoding.UTF8.GetBytes(json);
            stream.Write(BitConverter.GetBytes(body.Length), 0, 4);
            stream.Write(body, 0, body.Length);
            var received = new List<byte>();
            var buffer = new byte[65536];
            Assert.True(RunFramesUntil(() =>
            {
                while (stream.DataAvailable)
                {
                    int count = stream.Read(buffer, 0, buffer.Length);
                    received.AddRange(buffer.Take(count));
                }
                return received.Count >= 4 && received.Count >= 4 + BitConverter.ToInt32(received.ToArray(), 0);
            }, 10), "the automation server answered " + json);
            return (JObject)JObject.Parse(Encoding.UTF8.GetString(received.ToArray(), 4, received.Count - 4))["ResponseMessage"];
        }

        /// <summary>The object of that id in GetMessageHierarchy's answer (its position, render info, text, ...).</summary>
        static JObject Shown(NetworkStream stream, string id)
        {
            JObject hierarchy = Request(stream, "{\"GetMessageHierarchy\":{\"Type\":\"GetMessageHierarchy\"}}");
            return hierarchy["JsonGameObjectList"].SelectTokens("$..[?(@.Id == '" + id + "')]").OfType<JObject>().FirstOrDefault();
        }

        static string Tap(JObject shown)
        {
            return "{\"Tap\":{\"Type\":\"Tap\",\"Id\":\"" + shown["Id"] + "\",\"RenderInfo\":\"" + shown["RenderInfo"] + "\",\"X\":" + shown["X"] + ",\"Y\":" + shown["Y"] + ",\"Z\":" + shown["Z"] + "}}";
        }

        /// <summary>
        /// Loads the Application scene against a stand-in server started with the given options,
        /// runs the test on it, then takes down what the scene made.
        /// </summary>
        static void Start(string[] serverOptions, int automationPort, Action<AppRoot> test)
        {
            string run = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            string previousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", run);
            AppRoot appRoot = null;
            try
            {
                using (var server = new GameServerProcess(2000, serverOptions))
                {
                    PlayerPrefs.DeleteAll();
                    PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, server.BaseUrl);
                    PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, server.BaseUrl + "gats");
                    PlayerPrefs.SetInt(StartAutomationServerCommand.AUTOMATION_SERVER_PORT_KEY, automationPort);
                    PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
                    PlayerLoop.RunFrame();
                    appRoot = UnityEngine.Object.FindObjectOfType<AppRoot>();
                    test(appRoot);
                }
            }
            finally
            {
                if (appRoot != null)
                {
                    UnityEngine.Object.Destroy(appRoot.gameObject);
                }
                foreach (Component left in new Component[] { UnityEngine.Object.FindObjectOfType<EventSystem>(), UnityEngine.Object.FindObjectOfType<AppOutOfDateView>() })
                {
                    if (left != null)
                    {
                        UnityEngine.Object.Destroy(left.gameObject);
                    }
                }
                PlayerLoop.RunFrame();
                PlayerPrefs.DeleteAll();
                Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", previousRun);
            }
        }

        [Fact]
        public void A_new_player_answers_the_age_gate_by_touch_the_start_runs_to_the_hidden_init_screen_and_a_tap_dismisses_the_prologue()
        {
            string content = Path.Combine(RepositoryRoot(), "stubs", "GameServer", "Content");
            int port = FreePort();
            Start(new[] { "--content", content }, port, appRoot =>
            {
                bool hidden = false;
                ((MVCSContext)appRoot.context).injectionBinder.GetInstance<HideInitScreenSignal>().AddListener(() => hidden = true);

                Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120), "the age gate is shown");
                RunFramesUntil(() => false, 1);
                Assert.False(hidden);
                using (var tester = new TcpClient())
                {
                    tester.Connect(IPAddress.Loopback, port);
                    NetworkStream stream = tester.GetStream();
                    Assert.Equal("0", (string)Shown(stream, "Age")["Text"]);
                    JObject accept = Shown(stream, "AcceptButton");
                    Assert.False((bool)accept["Tappable"]);

                    // The slider's handle dragged from where the screen shows it to the middle of the slider (0 to 60).
                    JObject handle = Shown(stream, "Handle");
                    JObject slider = Shown(stream, "Slider");
                    Assert.Equal("Pass", (string)Request(stream, "{\"DragAndDrop\":{\"Type\":\"DragAndDrop\",\"Id\":\"Handle\",\"RenderInfo\":\"" + handle["RenderInfo"]
                        + "\",\"StartX\":" + handle["X"] + ",\"StartY\":" + handle["Y"] + ",\"EndX\":" + slider["X"] + ",\"EndY\":" + slider["Y"] + "}}")["Result"]);
                    Assert.Equal("30", (string)Shown(stream, "Age")["Text"]);
                    accept = Shown(stream, "AcceptButton");
                    Assert.True((bool)accept["Tappable"]);
                    AgeSliderView sliderView = UnityEngine.Object.FindObjectOfType<AgeSliderView>();
                    Assert.Equal("Pass", (string)Request(stream, Tap(accept))["Result"]);

                    Assert.True(RunFramesUntil(() => hidden, 60), "HideInitScreen ran");
                    Assert.True(RunFramesUntil(() => sliderView == null, 10), "the age gate is gone");
                    Assert.Null(UnityEngine.Object.FindObjectOfType<InitScreenView>());

                    // What a new player sees next: the prologue, dismissed by a tap once its animation is done.
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<PrologueNarrativeView>() != null, 30), "the prologue is shown");
                    PrologueNarrativeView prologue = UnityEngine.Object.FindObjectOfType<PrologueNarrativeView>();
                    Assert.True(RunFramesUntil(() => prologue.AllowClick, 5));
                    Assert.Equal("Pass", (string)Request(stream, Tap(Shown(stream, prologue.name)))["Result"]);
                    Assert.True(RunFramesUntil(() => prologue == null, 10), "the prologue is dismissed");
                }
            });
        }

        [Fact]
        public void A_served_minimum_version_newer_than_the_app_shows_the_out_of_date_screen_and_the_start_goes_no_further()
        {
            string config = Path.GetTempFileName();
            JObject served = JObject.Parse(File.ReadAllText(Path.Combine(RepositoryRoot(), "004_BravoNor", "Resources", "defaultGatsConfig.json")));
            served["Properties"]["MinimumAppVersion"] = "99.0.0";
            File.WriteAllText(config, served.ToString());
            try
            {
                string content = Path.Combine(RepositoryRoot(), "stubs", "GameServer", "Content");
                Start(new[] { "--content", content, "--config", config }, 0, appRoot =>
                {
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AppOutOfDateView>() != null, 60), "the out-of-date screen is shown");
                    RunFramesUntil(() => false, 2);
                    Assert.Null(UnityEngine.Object.FindObjectOfType<AgeSliderView>());
                    Assert.NotNull(UnityEngine.Object.FindObjectOfType<InitScreenView>());
                });
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
