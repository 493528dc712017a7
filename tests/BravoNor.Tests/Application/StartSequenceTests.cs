using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BravoNor.AgeGate;
using BravoNor.AutomationServer;
using BravoNor.LandingScreen;
using BravoNor.SplashScreen;
using BravoNor.Game;
using BravoNor.Tests.Collection;
using Newtonsoft.Json.Linq;
using UnityEngine;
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
            Assert.True(RunningApp.RunFramesUntil(() =>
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

        [Fact]
        public void A_new_player_answers_the_age_gate_by_touch_the_start_runs_to_the_hidden_init_screen_and_a_tap_dismisses_the_prologue()
        {
            int port = FreePort();
            using (var app = new RunningApp(AppStartStage.SceneLoaded, () => PlayerPrefs.SetInt(StartAutomationServerCommand.AUTOMATION_SERVER_PORT_KEY, port)))
            {
                bool hidden = false;
                app.Get<HideInitScreenSignal>().AddListener(() => hidden = true);

                Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120), "the age gate is shown");
                RunningApp.RunFramesUntil(() => false, 1);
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

                    Assert.True(RunningApp.RunFramesUntil(() => hidden, 60), "HideInitScreen ran");
                    Assert.True(RunningApp.RunFramesUntil(() => sliderView == null, 10), "the age gate is gone");
                    Assert.Null(UnityEngine.Object.FindObjectOfType<InitScreenView>());

                    // What a new player sees next: the prologue, dismissed by a tap once its animation is done.
                    Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<PrologueNarrativeView>() != null, 30), "the prologue is shown");
                    PrologueNarrativeView prologue = UnityEngine.Object.FindObjectOfType<PrologueNarrativeView>();
                    Assert.True(RunningApp.RunFramesUntil(() => prologue.AllowClick, 5));
                    Assert.Equal("Pass", (string)Request(stream, Tap(Shown(stream, prologue.name)))["Result"]);
                    Assert.True(RunningApp.RunFramesUntil(() => prologue == null, 10), "the prologue is dismissed");
                }
            }
        }

        [Fact]
        public void A_served_minimum_version_newer_than_the_app_shows_the_out_of_date_screen_and_the_start_goes_no_further()
        {
            string config = RunningApp.WriteServedConfig("MinimumAppVersion", "99.0.0");
            try
            {
                using (new RunningApp(AppStartStage.SceneLoaded, "--config", config))
                {
                    Assert.True(RunningApp.RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AppOutOfDateView>() != null, 60), "the out-of-date screen is shown");
                    RunningApp.RunFramesUntil(() => false, 2);
                    Assert.Null(UnityEngine.Object.FindObjectOfType<AgeSliderView>());
                    Assert.NotNull(UnityEngine.Object.FindObjectOfType<InitScreenView>());
                }
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
