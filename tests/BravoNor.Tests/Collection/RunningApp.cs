extern alias PlayerStandIn;

using System;
using System.Diagnostics;
using System.IO;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// The app from its Application scene on a new device against the stand-in server, started up to
    /// the age gate, with the player's data loaded; its AppContext's binder dispatches the app's own
    /// signals. Disposing destroys the app and its run folder's settings.
    /// </summary>
    public sealed class RunningApp : IDisposable
    {
        public readonly GameServerProcess Server;
        public readonly IInjectionBinder Binder;
        readonly string previousRun;

        public RunningApp()
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            previousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N")));
            Server = new GameServerProcess(2000, "--content", Path.Combine(root.FullName, "stubs", "GameServer", "Content"));
            // A clean scene: the roots an earlier start left (the app's own and those it made) go.
            DestroyRoots();
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, Server.BaseUrl);
            PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, Server.BaseUrl + "gats");
            PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
            PlayerLoop.RunFrame();
            AppRoot appRoot = UnityEngine.Object.FindObjectOfType<AppRoot>();
            Binder = ((MVCSContext)appRoot.context).injectionBinder;
            // The start has loaded the player's data and waits at the age gate (the screen after
            // it, the prologue, and the hub are not shipped here): screens are shown from here.
            if (!RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120))
            {
                throw new TimeoutException("no age gate");
            }
            RunFramesUntil(() => false, 1);
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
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

        static void DestroyRoots()
        {
            foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (root != null && root.parent == null)
                {
                    UnityEngine.Object.Destroy(root.gameObject);
                }
            }
            PlayerLoop.RunFrame();
        }

        public void Dispose()
        {
            DestroyRoots();
            Server.Dispose();
            PlayerPrefs.DeleteAll();
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", previousRun);
        }
    }
}
