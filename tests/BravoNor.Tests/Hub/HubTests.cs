extern alias PlayerStandIn;

using System;
using System.Diagnostics;
using System.IO;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Inventory;
using BravoNor.LandingScreen;
using BravoNor.ProgressionScreen;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Hub
{
    /// <summary>
    /// The hub from the app's start: the Application scene loaded as the player loads it, against the stand-in
    /// server. A new device answers the age gate, the SkipTutorials cheat marks the first-time flow done, and the
    /// restarted app lands a returning player on the landing screen, whose plant headquarters button opens the
    /// progression map and whose back button returns.
    /// </summary>
    [Collection(AppStartFirst.Collection)]
    public class HubTests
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

        static AppRoot Start()
        {
            PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
            PlayerLoop.RunFrame();
            return UnityEngine.Object.FindObjectOfType<AppRoot>();
        }

        [Fact]
        public void A_returning_player_lands_on_the_landing_screen_and_goes_to_the_plant_headquarters_and_back()
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            string run = Path.Combine(Path.GetTempPath(), "hub-" + Guid.NewGuid().ToString("N"));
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
                    AppRoot appRoot = Start();
                    app = appRoot.gameObject;
                    IInjectionBinder binder = ((MVCSContext)appRoot.context).injectionBinder;
                    bool hidden = false;
                    binder.GetInstance<HideInitScreenSignal>().AddListener(() => hidden = true);
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120), "the age gate is shown");
                    RunFramesUntil(() => false, 1);
                    UnityEngine.Object.FindObjectOfType<AgeSliderView>().GetComponent<Slider>().value = 30;
                    ExecuteEvents.Execute<IPointerClickHandler>(UnityEngine.Object.FindObjectOfType<AgeAcceptButtonView>().gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    Assert.True(RunFramesUntil(() => hidden, 60), "HideInitScreen ran");

                    var controller = new AutomationServerController { InjectionBinder = binder };
                    new AutomationCheatRequestHandler(binder).StartCheat(new AutomationCheatRequest { Type = AutomationRequestType.Cheat, Command = AutomationCheatCommandType.SkipTutorials }, controller);
                    UnityEngine.Object.Destroy(app);
                    PlayerLoop.RunFrame();

                    appRoot = Start();
                    app = appRoot.gameObject;
                    binder = ((MVCSContext)appRoot.context).injectionBinder;
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>() != null, 60), "the landing screen is shown");
                    RunFramesUntil(() => false, 1);
                    var inventory = binder.GetInstance<PlayerInventoryHolder>().GetLocalPlayerInventory();
                    Assert.Equal(inventory.GetTotalGems().ToString(), UnityEngine.Object.FindObjectOfType<GemCounterView>().CountLabel.text);

                    ExecuteEvents.Execute<IPointerClickHandler>(UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>().Button, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectsOfType<ProgressionNodeView>().Length > 0, 30), "the plant headquarters shows its nodes");
                    RunFramesUntil(() => false, 1);
                    Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ProgressionNodeView>().Length);
                    Assert.Null(UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>());

                    ExecuteEvents.Execute<IPointerClickHandler>(UnityEngine.Object.FindObjectOfType<PopScreensButtonView>().gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>() != null, 30), "back returns to the landing screen");
                    RunFramesUntil(() => false, 1);
                    Assert.Null(UnityEngine.Object.FindObjectOfType<ProgressionScreenView>());
                    Assert.True(app != null, "the application root stays");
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
