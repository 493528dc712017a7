using System.Linq;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using BravoNor.Game;
using BravoNor.Progression;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;

namespace BravoNor.Tests.Game
{
    /// <summary>
    /// A match as the program joins it: the game root's LocalPveGameContext (PvEGameContextMapper)
    /// under an app context with the cross-context bindings the game uses, made by the app's own
    /// binders where they can run without the app's start sequence and otherwise as AppContext and
    /// the game test scene (AppTestRoot) make them: the card data loaded from
    /// 004_BravoNor/Resources, the deck, node and hero services, GameConfig on the shipped node.
    /// The game starts when its setup is complete, as the game screen starts it.
    /// </summary>
    internal class ContextMatch : System.IDisposable
    {
        public readonly MVCSContext App;
        public readonly GameRoot Root;
        public readonly GameConfig Config;
        readonly GameObject AppObject;
        bool SetupComplete;

        /// <summary>
        /// Without the game root, only the app context is made: a screen the app loads brings
        /// its own root.
        /// </summary>
        public ContextMatch(bool localPlayerIsAi, bool withGameRoot = true)
        {
            ContextView appView = new GameObject("ApplicationRoot").AddComponent<ContextView>();
            AppObject = appView.gameObject;
            App = new MVCSContext(appView, false);
            appView.context = App;
            App.Start();
            ICrossContextInjectionBinder binder = App.injectionBinder;
            ApplicationBinder.GetInstance().BindInjections(binder);
            ScreenLoaderBinder.GetInstance().BindInjections(binder);
            BravoNor.Audio.AudioBinder.GetInstance().BindInjections(binder);
            BravoNor.LocalDataStore.LocalDataBinder.GetInstance().BindInjections(binder);
            BravoNor.Identity.IdentityBinder.GetInstance().BindInjections(binder);
            BravoNor.Quests.QuestsBinder.GetInstance().BindInjections(binder);
            BravoNor.Inventory.InventoryBinder.GetInstance().BindInjections(binder);
            BravoNor.CopernicusEvents.CopernicusBinder.GetInstance().BindInjections(binder);
            binder.Bind<LocaleProvider>().To<EditorLocaleProvider>().ToSingleton().CrossContext();
            binder.Bind<LevelLoader>().ToValue(appView.gameObject.AddComponent<UnityLevelLoader>()).CrossContext();
            binder.Bind<AsyncScheduler>().ToValue(appView.gameObject.AddComponent<AsyncSchedulerComponent>()).CrossContext();
            binder.Bind<BravoNor.Cheats.DebugConfig>().To<BravoNor.Cheats.NoCheatsConfig>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.AutomationServer.AutomationTimeRecorder>().To<BravoNor.AutomationServer.NullAutomationTimeRecorder>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Identity.IdentityChangedSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.LandingScreen.ShowLandingScreenSignal>().ToSingleton().CrossContext();
            binder.Bind<CurrentNodeConfigGrabber>().To<GameConfigCurrentNodeConfigGrabber>().CrossContext();
            binder.Bind<BravoNor.Multiplayer.Networking.PvpModel>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Social.ClearPresenceOverrideSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Social.SetPresenceOverrideSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Social.SetPresenceStatusSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.UI.ApplyTopHudConfigSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.UI.OverrideTopHudConfigSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.UI.RemoveOverrideTopHudConfigSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Common.ScreenLoadedSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.UI.AddScreenToLayerSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.UI.SetFadeStateSignal>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Game.GenericSoundSignal>().ToSingleton().CrossContext();
            binder.Bind<ScreenRequestFactory>().ToSingleton().CrossContext();
            binder.Bind<global::BravoNor.Common.ShowGenericErrorMessageBoxSignal>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.PVP.GameErrorMessageFactory>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.Identity.UserService>().To<BravoNor.Identity.LocalUserService>().ToSingleton().CrossContext();
            binder.Bind<ConfigurableDeckDataService>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.Engine.Dtos.ISerializationPlatform>().ToValue(new BravoNor.Matchmaking.ModelSerializationPlatform(new global::BitSmasher())).CrossContext();
            // As AppContext binds them.
            binder.Bind<GameConfigUtils>().ToSingleton().CrossContext();
            binder.Bind<TurnTimerConfigService>().ToSingleton().CrossContext();
            binder.Bind<TimeSinceLastActionTrackerInterface>().To<TimeSinceLastActionTracker>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.CopernicusEvents.CopernicusGameplayEvent>().ToSingleton().CrossContext();
            binder.Bind<TrackingConstants>().ToSingleton().CrossContext();
            // As ProgressionBinder binds them (the node's tutorial messages report their funnel steps).
            binder.Bind<BravoNor.Progression.FunnelProgressTracker>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.Progression.FunnelProgressPersister>().ToSingleton().CrossContext();
            // The game test scene's services (AppTestRoot.BindTestServices).
            binder.Bind<BravoNor.Progression.ProgressionUtility>().To<BravoNor.Progression.TestProgressionUtility>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.Quests.FeatureUnlockUtils>().To<BravoNor.Quests.TestFeatureUnlockUtils>().ToSingleton().CrossContext();
            binder.Bind<BravoNor.Quests.QuestProvider>().To<BravoNor.Quests.NullQuestProvider>().ToSingleton().CrossContext();
            binder.Bind<ResourceTracker>().ToSingleton().CrossContext();
            binder.Bind<ResourceCache>().To<HeroesResourceCache>().ToSingleton().CrossContext();
            binder.Bind<CardAssetUnloader>().ToSingleton().CrossContext();
            binder.Bind<HeroAssetUnloader>().ToSingleton().CrossContext();
            binder.Bind<BoardAssetUnloader>().ToSingleton().CrossContext();
            binder.Bind<AssetBundleManager>().ToSingleton().CrossContext();
            binder.Bind<AssetBundleCacheInterface>().To<UnityAssetBundleCache>().ToSingleton().CrossContext();
            binder.Bind<AssetBundleHeap>().ToSingleton().CrossContext();
            binder.Bind<AssetPathProviderInterface>().To<AssetBundlePathProvider>().ToSingleton().CrossContext();
            binder.Bind<ManifestVersion>().ToSingleton().CrossContext();
            binder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton().CrossContext();
            var cards = new CardDataMapper();
            binder.Bind<CardDataProvider>().ToValue(cards).CrossContext();
            binder.Bind<CardDataSetter>().ToValue(cards).CrossContext();
            binder.Bind<CardDataLoaderAndMapper>().ToSingleton().CrossContext();
            binder.Bind<LoadAllCardDataCommand>();
            binder.GetInstance<LoadAllCardDataCommand>().Execute();
            binder.Bind<DeckDataService>().To<JsonDeckDataService>().ToSingleton().CrossContext();
            binder.Bind<NodeDataService>().To<JsonNodeDataService>().ToSingleton().CrossContext();
            HeroBinder.GetInstance().BindInjections(binder);
            binder.Bind<GameConfig>().ToSingleton().CrossContext();
            binder.Bind<MatchType>().ToSingleton().CrossContext();
            Config = binder.GetInstance<GameConfig>();
            Config.PlayerSelectionData.PlayerId = "10";
            Config.ProgressionNode = new ProgressionNode("NonProgressionProgression", -2, PveMatch.NodeId, 0, false);
            Config.LocalPlayerIsAI = localPlayerIsAi;

            // The sound engine's objects, as the app root's sound engine prefab brings them.
            GameObject soundEngine = new GameObject("SoundEngine");
            soundEngine.transform.parent = appView.transform;
            soundEngine.AddComponent<SoundManager>();
            soundEngine.AddComponent<SoundBankManager>();
            binder.Bind<SoundManagerInterface>().ToValue(SoundManager.GetInstance()).CrossContext();
            if (!withGameRoot)
            {
                return;
            }
            Root = new GameObject("GameRoot").AddComponent<GameRoot>();
            Get<GameSetupCompleteSignal>().AddListener(() => SetupComplete = true);
        }

        /// <summary>
        /// The app and game roots go, so that no later test meets them.
        /// </summary>
        public void Dispose()
        {
            if (Root != null)
            {
                Object.DestroyImmediate(Root.gameObject);
            }
            Object.DestroyImmediate(AppObject);
        }

        public IInjectionBinder Binder
        {
            get { return ((MVCSContext)Root.context).injectionBinder; }
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        public GameModel Model
        {
            get { return Get<GameModel>(); }
        }

        /// <summary>
        /// Runs frames until the setup is complete, starts the game as the game screen does, then
        /// runs frames until a player lost or the time is up; the local player is asked whenever
        /// the game waits on it.
        /// </summary>
        public LoseRecord Play(System.TimeSpan limit, System.Action localTurn)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!SetupComplete && clock.Elapsed < System.TimeSpan.FromSeconds(10))
            {
                PlayerLoop.RunFrame();
            }
            Root.SendStartGameSignal();
            var aiActions = Get<BravoNor.Core.AI.AiActions.AiActionQueue>();
            var rules = Get<GameStateUtils>();
            while (clock.Elapsed < limit)
            {
                PlayerLoop.RunFrame();
                if (aiActions.HasAction())
                {
                    continue;
                }
                LoseRecord lost = Get<History>().GetRecords().OfType<LoseRecord>().FirstOrDefault();
                if (lost != null)
                {
                    return lost;
                }
                if (localTurn != null && rules.IsPlayerTurn(Model.LocalPlayerId))
                {
                    localTurn();
                }
            }
            return null;
        }
    }
}
