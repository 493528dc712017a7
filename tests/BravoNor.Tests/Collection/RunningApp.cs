extern alias PlayerStandIn;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BravoNor.AgeGate;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LandingScreen;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using Newtonsoft.Json.Linq;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace BravoNor.Tests.Collection
{
    /// <summary>
    /// The app from its Application scene, loaded as the player loads it, on a new device against the stand-in
    /// server serving the shipped content, its start run to the stage given (the age gate unless told); its
    /// AppContext's binder dispatches the app's own signals. Disposing destroys the scene's roots and the run folder's settings.
    /// </summary>
    public sealed class RunningApp : IDisposable
    {
        readonly string PreviousRun = Environment.GetEnvironmentVariable("BRAVONOR_RUN_DIR");
        bool HideInitScreenRan;

        public readonly GameServerProcess Server;
        public IInjectionBinder Binder { get; private set; }
        /// <summary>The object of the AppRoot of the app's latest start.</summary>
        public GameObject AppRootObject { get; private set; }

        public RunningApp(AppStartStage stage = AppStartStage.AgeGateShown, params string[] serverOptions) : this(stage, null, serverOptions)
        {
        }

        /// <param name="setUp">run once the device's player prefs are fresh, before the first start</param>
        public RunningApp(AppStartStage stage, Action setUp, params string[] serverOptions)
        {
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", Path.Combine(Path.GetTempPath(), "app-" + Guid.NewGuid().ToString("N")));
            try
            {
                Server = new GameServerProcess(2000, new[] { "--content", Path.Combine(RepositoryRoot(), "stubs", "GameServer", "Content") }.Concat(serverOptions).ToArray());
                // A clean scene: the roots an earlier start left (the app's own and those it made) go.
                DestroyRoots();
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, Server.BaseUrl);
                PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, Server.BaseUrl + "gats");
                setUp?.Invoke();
                Start();
                if (stage >= AppStartStage.AgeGateShown)
                {
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<AgeSliderView>() != null, 120), "the age gate is shown");
                    RunFramesUntil(() => false, 1);
                }
                if (stage >= AppStartStage.InitScreenHidden)
                {
                    UnityEngine.Object.FindObjectOfType<AgeSliderView>().GetComponent<Slider>().value = 30;
                    Tap(UnityEngine.Object.FindObjectOfType<AgeAcceptButtonView>().gameObject);
                    Assert.True(RunFramesUntil(() => HideInitScreenRan, 60), "the start ran to HideInitScreen");
                }
                if (stage >= AppStartStage.LandingScreenShown)
                {
                    new AutomationCheatRequestHandler(Binder).StartCheat(new AutomationCheatRequest { Type = AutomationRequestType.Cheat, Command = AutomationCheatCommandType.SkipTutorials }, new AutomationServerController { InjectionBinder = Binder });
                    UnityEngine.Object.Destroy(AppRootObject);
                    PlayerLoop.RunFrame();
                    Start();
                    Assert.True(RunFramesUntil(() => UnityEngine.Object.FindObjectOfType<LandingScreenPlantHqView>() != null, 60), "the landing screen is shown");
                    RunFramesUntil(() => false, 1);
                }
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        void Start()
        {
            PlayerStandIn::Player.Program.LoadApplicationScene(typeof(AppRoot));
            PlayerLoop.RunFrame();
            AppRoot appRoot = UnityEngine.Object.FindObjectOfType<AppRoot>();
            AppRootObject = appRoot.gameObject;
            Binder = ((MVCSContext)appRoot.context).injectionBinder;
            Get<HideInitScreenSignal>().AddListener(() => HideInitScreenRan = true);
        }

        public static string RepositoryRoot()
        {
            var root = new DirectoryInfo(System.AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "BravoNor.sln")))
            {
                root = root.Parent;
            }
            return root.FullName;
        }

        /// <summary>
        /// A remote config file for the stand-in server: the shipped defaults with the property given set.
        /// </summary>
        public static string WriteServedConfig(string property, JToken value)
        {
            JObject config = JObject.Parse(File.ReadAllText(Path.Combine(RepositoryRoot(), "004_BravoNor", "Resources", "defaultGatsConfig.json")));
            config["Properties"][property] = value;
            string configFile = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(configFile, config.ToString());
            return configFile;
        }

        /// <summary>
        /// A remote config file for the stand-in server: the shipped defaults with social on.
        /// </summary>
        public static string WriteSocialOnConfig()
        {
            return WriteServedConfig("AntelopeSocialActive", true);
        }

        /// <summary>
        /// An active object under the app's root.
        /// </summary>
        public T Find<T>() where T : Component
        {
            return AppRootObject.GetComponentInChildren<T>();
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        sealed class RecordingSyncRequest : SyncRequest
        {
            public bool? Success;

            public override void OnCompletion(bool success)
            {
                Success = success;
            }
        }

        /// <summary>
        /// Dispatches the app's sync signal given with a request at that level and runs frames until the request
        /// completes (at most the seconds given): whether the sync succeeded, null if it did not complete.
        /// </summary>
        public bool? Sync<TSyncSignal>(SyncLevelRequired level, int seconds = 20) where TSyncSignal : Signal<SyncRequest>
        {
            var request = new RecordingSyncRequest { LevelRequired = level };
            Get<TSyncSignal>().Dispatch(request);
            RunFramesUntil(() => request.Success.HasValue, seconds);
            return request.Success;
        }

        /// <summary>
        /// Gives the player, as packs would, the most copies a deck may hold of each card of the hero's faction
        /// that the hero may use; those cards' ids, in order.
        /// </summary>
        public List<int> GiveMostCopiesOfTheCardsTheHeroMayUse(string heroId)
        {
            var hero = Get<HeroDataService>().GetHero(heroId);
            var all = new List<CardData>();
            Get<CardDataProvider>().GetAllCards(all);
            var allowed = all.Where(c => c.Faction == hero.Faction && DeckEditorUtils.IsCardAllowedInMainDeck(hero, c)).Select(c => c.Id).OrderBy(id => id).ToList();
            var owned = Get<PlayerInventoryHolder>().GetLocalPlayerInventory().Cards;
            allowed.ForEach(id => owned[id] = DeckEditorDeckValidator.MaxCopiesPerCard);
            return allowed;
        }

        public static bool RunFramesUntil(Func<bool> done, int seconds = 20)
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

        /// <summary>
        /// The telemetry library's HTTP object stays, as its class keeps it for the process: the next start's
        /// metrics go through it.
        /// </summary>
        static void DestroyRoots()
        {
            foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>())
            {
                if (root != null && root.parent == null && root.GetComponent<LanroNix.Utilities.UnityHttp>() == null)
                {
                    UnityEngine.Object.Destroy(root.gameObject);
                }
            }
            PlayerLoop.RunFrame();
        }

        public void Dispose()
        {
            DestroyRoots();
            Server?.Dispose();
            PlayerPrefs.DeleteAll();
            Environment.SetEnvironmentVariable("BRAVONOR_RUN_DIR", PreviousRun);
        }
    }
}
