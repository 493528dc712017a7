extern alias PlayerStandIn;

using System;
using System.Diagnostics;
using System.IO;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.SplashScreen;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Application
{
    /// <summary>
    /// The app from its start: the Application scene with the AppRoot, as the player loads it, on a
    /// new device against the stand-in server serving the shipped content. The start sequence
    /// stops at the age gate until the player answers it, then runs on to HideInitScreen.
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

        [Fact]
        public void The_start_runs_to_the_hidden_init_screen_once_the_age_gate_is_answered()
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            string run = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            string previousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", run);
            GameObject app = null;
            try
            {
                using (var server = new GameServerProcess(2000, "--content", Path.Combine(root.FullName, "stubs", "GameServer", "Content")))
                {
                    PlayerPrefs.DeleteAll();
                    PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, server.BaseUrl);
                    PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, server.BaseUrl + "gats");
                    PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
                    PlayerLoop.RunFrame();
                    AppRoot appRoot = UnityEngine.Object.FindObjectOfType<AppRoot>();
                    app = appRoot.gameObject;
                    bool hidden = false;
                    ((MVCSContext)appRoot.context).injectionBinder.GetInstance<HideInitScreenSignal>().AddListener(() => hidden = true);

                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120), "the age gate is shown");
                    RunFramesUntil(() => false, 1);
                    Assert.False(hidden);
                    var accept = UnityEngine.Object.FindObjectOfType<AgeAcceptButtonView>();
                    Assert.False(accept.Button.interactable);

                    AgeSliderView slider = UnityEngine.Object.FindObjectOfType<AgeSliderView>();
                    slider.GetComponent<Slider>().value = 30;
                    ExecuteEvents.Execute<IPointerClickHandler>(accept.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);

                    Assert.True(RunFramesUntil(() => hidden, 60), "HideInitScreen ran");
                    Assert.True(RunFramesUntil(() => slider == null, 10), "the age gate is gone");
                    Assert.Null(UnityEngine.Object.FindObjectOfType<InitScreenView>());
                }
            }
            finally
            {
                if (app != null)
                {
                    UnityEngine.Object.Destroy(app);
                    PlayerLoop.RunFrame();
                }
                PlayerPrefs.DeleteAll();
                Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", previousRun);
            }
        }
    }
}
