extern alias PlayerStandIn;

using System;
using System.Diagnostics;
using System.IO;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.NetworkRequest;
using BravoNor.SplashScreen;
using BravoNor.Game;
using BravoNor.Tests.Networking;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Screens
{
    /// <summary>
    /// The app after its start, as a new player has it: the Application scene with the AppRoot
    /// against the stand-in server serving the shipped content, the age gate answered as the
    /// player answers it, run to HideInitScreen. Screens are then shown through the app's own
    /// signals from its AppContext.
    /// </summary>
    public sealed class StartedApp : IDisposable
    {
        readonly string PreviousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
        readonly string Run = Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N"));
        readonly GameObject App;

        public readonly GameServerProcess Server;
        public readonly IInjectionBinder Binder;

        public StartedApp(params string[] serverOptions)
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", Run);
            var options = new System.Collections.Generic.List<string> { "--content", Path.Combine(root.FullName, "stubs", "GameServer", "Content") };
            options.AddRange(serverOptions);
            Server = new GameServerProcess(2000, options.ToArray());
            try
            {
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, Server.BaseUrl);
                PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, Server.BaseUrl + "gats");
                PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
                PlayerLoop.RunFrame();
                AppRoot appRoot = UnityEngine.Object.FindObjectOfType<AppRoot>();
                App = appRoot.gameObject;
                Binder = ((MVCSContext)appRoot.context).injectionBinder;
                bool hidden = false;
                Binder.GetInstance<HideInitScreenSignal>().AddListener(() => hidden = true);

                Assert.True(RunUntil(() => Find<AgeAcceptButtonView>() != null, 120), "the age gate is shown");
                RunUntil(() => false, 1);
                Find<AgeSliderView>().GetComponent<Slider>().value = 30;
                Click(Find<AgeAcceptButtonView>().gameObject);
                Assert.True(RunUntil(() => hidden, 60), "the start ran to HideInitScreen");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// An active object of the app's (other tests' objects may still be around).
        /// </summary>
        public T Find<T>() where T : Component
        {
            return App.GetComponentInChildren<T>();
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        public static void Click(GameObject target)
        {
            ExecuteEvents.Execute<IPointerClickHandler>(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        }

        public static bool RunUntil(Func<bool> done, int seconds = 20)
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

        public void Dispose()
        {
            if (App != null)
            {
                UnityEngine.Object.Destroy(App);
                PlayerLoop.RunFrame();
            }
            Server.Dispose();
            PlayerPrefs.DeleteAll();
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", PreviousRun);
        }
    }
}
