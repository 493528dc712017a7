extern alias PlayerStandIn;

using System;
using System.Diagnostics;
using System.IO;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.LandingScreen;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using Newtonsoft.Json.Linq;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Pvp
{
    /// <summary>
    /// The app as a tester reaches the hub: the Application scene loaded as the player loads it, against the
    /// stand-in server; a new device answers the age gate, the SkipTutorials cheat marks the first-time flow done,
    /// and the restarted app lands on the landing screen.
    /// </summary>
    public sealed class ReturningPlayerApp : IDisposable
    {
        public readonly GameServerProcess Server;
        public IInjectionBinder Binder;
        GameObject App;
        readonly string PreviousRun;

        public ReturningPlayerApp(params string[] serverOptions) : this(null, serverOptions)
        {
        }

        /// <param name="setUp">run once the device's player prefs are fresh, before the first start</param>
        public ReturningPlayerApp(Action setUp, params string[] serverOptions)
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            PreviousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N")));
            var options = new string[serverOptions.Length + 2];
            options[0] = "--content";
            options[1] = Path.Combine(root.FullName, "stubs", "GameServer", "Content");
            serverOptions.CopyTo(options, 2);
            Server = new GameServerProcess(2000, options);
            try
            {
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, Server.BaseUrl);
                PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, Server.BaseUrl + "gats");
                if (setUp != null)
                {
                    setUp();
                }
                Start();
                bool hidden = false;
                Binder.GetInstance<HideInitScreenSignal>().AddListener(() => hidden = true);
                Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120), "the age gate is shown");
                RunFramesUntil(() => false, 1);
                UnityEngine.Object.FindObjectOfType<AgeSliderView>().GetComponent<Slider>().value = 30;
                Tap(UnityEngine.Object.FindObjectOfType<AgeAcceptButtonView>().gameObject);
                Assert.True(RunFramesUntil(() => hidden, 60), "HideInitScreen ran");
                var controller = new AutomationServerController { InjectionBinder = Binder };
                new AutomationCheatRequestHandler(Binder).StartCheat(new AutomationCheatRequest { Type = AutomationRequestType.Cheat, Command = AutomationCheatCommandType.SkipTutorials }, controller);
                UnityEngine.Object.Destroy(App);
                PlayerLoop.RunFrame();

                Start();
                Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>() != null, 60), "the landing screen is shown");
                RunFramesUntil(() => false, 1);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// A remote config file for the stand-in server: the shipped defaults with social on.
        /// </summary>
        public static string WriteSocialOnConfig()
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            JObject config = JObject.Parse(File.ReadAllText(Path.Combine(root.FullName, "004_BravoNor", "Resources", "defaultGatsConfig.json")));
            config["Properties"]["AntelopeSocialActive"] = true;
            string configFile = Path.Combine(Path.GetTempPath(), "social-on-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(configFile, config.ToString());
            return configFile;
        }

        void Start()
        {
            PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
            PlayerLoop.RunFrame();
            AppRoot appRoot = UnityEngine.Object.FindObjectOfType<AppRoot>();
            App = appRoot.gameObject;
            Binder = ((MVCSContext)appRoot.context).injectionBinder;
        }

        public static bool RunFramesUntil(Func<bool> done, int seconds)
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

        public static void Tap(GameObject target)
        {
            ExecuteEvents.Execute<IPointerClickHandler>(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        public void Dispose()
        {
            if (App != null)
            {
                UnityEngine.Object.Destroy(App);
                PlayerLoop.RunFrame();
            }
            PlayerPrefs.DeleteAll();
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", PreviousRun);
            Server.Dispose();
        }
    }
}
