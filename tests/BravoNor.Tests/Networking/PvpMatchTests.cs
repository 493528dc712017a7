using System.Collections.Generic;
using System.Linq;
using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Multiplayer.Networking;
using BravoNor.Progression;
using BravoNor.Tests.Game;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Networking
{
    /// <summary>
    /// A PvP match as two players' apps play it on the stand-in server: each app (its own app
    /// context, as ContextMatch joins it, with the app's PvP binder) picks its deck and hero,
    /// is matched by the app's matchmaking client, and plays in its PvP game root's
    /// LocalPvPGameContext, which takes the starting state from the server and sends and polls
    /// the plays through it. Each local side is played by the app's AI.
    /// </summary>
    [Collection("PveMatch")]
    public class PvpMatchTests
    {
        /// <summary>
        /// Telemetry is not under test: the metrics the apps send go nowhere.
        /// </summary>
        sealed class NoMetrics : BravoNor.Common.CopernicusClient
        {
            public void Initialize(MonoBehaviour owningBehavior) { }
            public bool IsInitialized() { return true; }
            public void Update() { }
            public void SaveQueue() { }
            public System.Collections.Hashtable GetBasePayload() { return new System.Collections.Hashtable(); }
            public System.Collections.Hashtable GetMinimalBasePayLoad() { return new System.Collections.Hashtable(); }
            public void SendMetric(string inMetricsType, System.Collections.Hashtable inPayload) { }
            public void SendMetric(string inMetricsType, System.Collections.Hashtable inPayload, Lanronix.Copernicus.SamplingKeyProvider samplingKeyProvider) { }
        }

        /// <summary>
        /// Syncing with the player-data server is not under test: a sync completes at once.
        /// </summary>
        sealed class NoSync : ISyncCoordinator
        {
            readonly List<System.Action> Actions = new List<System.Action>();
            public SyncDataType[] AllSyncDataTypes { get { return (SyncDataType[])System.Enum.GetValues(typeof(SyncDataType)); } }
            public void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired syncLevel) { }
            public void AddSyncCompleteAction(System.Action callback) { Actions.Add(callback); }
            public void RemoveSyncCompleteAction(System.Action callback) { Actions.Remove(callback); }
            public void SyncData()
            {
                var actions = Actions.ToArray();
                Actions.Clear();
                foreach (var action in actions)
                {
                    action();
                }
            }
        }

        /// <summary>
        /// Both apps run in this one process: each tells the server who it is by its own token.
        /// </summary>
        sealed class Token : AuthTokenProvider
        {
            readonly string Value;
            public Token(string value) { Value = value; }
            public string GetCurrentAuthToken() { return Value; }
        }

        /// <summary>
        /// One player's app. Each app is the first context of its own tree, as in its own
        /// process: the contexts made while it is first join it.
        /// </summary>
        sealed class PvpApp
        {
            public readonly ContextMatch Match;
            public PvPGameRoot Root;
            public bool SetupComplete;

            public PvpApp(string token, FactionType faction, string heroId, IEnumerable<int> fighters)
            {
                Context.firstContext = null;
                Match = new ContextMatch(true, false);
                ICrossContextInjectionBinder binder = Match.App.injectionBinder;
                PvpBinder.GetInstance().BindInjections(binder);
                binder.Bind<BravoNor.Common.CopernicusClient>().ToValue(new NoMetrics()).CrossContext();
                binder.Bind<ISyncCoordinator>().ToValue(new NoSync()).CrossContext();
                BravoNor.NetworkRequest.NetworkBinder.GetInstance().BindInjections(binder);
                binder.Bind<AuthTokenProvider>().ToValue(new Token(token)).CrossContext();
                // As the sign-in sets it: the player's data is kept under the player's identity.
                binder.GetInstance<IdentityProvider>().SetIdentity(token + "-" + System.Guid.NewGuid().ToString("N"), token);
                // As AppContext binds them, and the Application scene's root component.
                binder.Bind<GameReadySignal>().ToSingleton().CrossContext();
                binder.Bind<BravoNor.Common.AssetBundles.AssetBundleInfoProvider>().To<BravoNor.Common.AssetBundles.UnityAssetBundleInfoProvider>().ToSingleton().CrossContext();
                binder.Bind<BravoNor.Common.GatsConfig>().ToValue(((GameObject)Match.App.contextView).AddComponent<BravoNor.Common.HeroesGatsConfig>()).CrossContext();
                // The remote config the start sequence fetches (the PvP retry settings).
                BravoNor.Swrve.SwrveBinder.GetInstance().BindInjections(binder);
                binder.GetInstance<BravoNor.Common.GatsInitializer>().InitializeGats();
                binder.Bind<BindMultiplayerConfigUrlsCommand>();
                binder.GetInstance<BindMultiplayerConfigUrlsCommand>().Execute();
                binder.GetInstance<MatchType>().SetToPvpMatch();

                // As the matchmaking screen and the deck selection set the match up.
                GameConfig config = Match.Config;
                config.ProgressionNode = new ProgressionNode("PvP_Progression", 112, "PVP_Node", 0);
                config.PlayerSelectionData.PlayerId = token;
                config.PlayerSelectionData.Faction = faction;
                config.PlayerSelectionData.HeroId = heroId;
                config.PlayerSelectionData.DeckId = token + "-deck";
                var deck = new DeckData { DeckName = config.PlayerSelectionData.DeckId };
                foreach (int guid in fighters)
                {
                    deck.MainDeckCardIds.AddRange(Enumerable.Repeat(guid, 4));
                }
                // As FinalizeDeckSelectionCommand hands the player's deck on (DecksBinder binds the
                // processor decider).
                binder.GetInstance<ConfigurableDeckDataService>().SetDeck(config.PlayerSelectionData.DeckId, deck);
                binder.Bind<DeckProcessorDecider>().To<DeckProcessorDecider>();
                binder.GetInstance<DeckProcessorDecider>().Decide().ProcessDeck(deck);
                binder.GetInstance<PvpModel>().PlayerSelectionData = config.PlayerSelectionData;
                // The matchmaking screen's states; nothing here cancels.
                var machine = binder.GetInstance<BasicStateMachine<Cancelable>>();
                machine.Set(MatchmakingState.CANCELLABLE_STATE, NullCancelable.Instance);
                machine.Set(MatchmakingState.UNCANCELLABLE_STATE, NullCancelable.Instance);
            }

            public T Get<T>()
            {
                return Match.App.injectionBinder.GetInstance<T>();
            }

            /// <summary>
            /// The game's loss record, read between the AI's actions (it plays on worker threads).
            /// </summary>
            public LoseRecord Lost()
            {
                if (Root == null || Game.GetInstance<BravoNor.Core.AI.AiActions.AiActionQueue>().HasAction())
                {
                    return null;
                }
                return Game.GetInstance<History>().GetRecords().OfType<LoseRecord>().FirstOrDefault();
            }

            public string PlayerId(int entityId)
            {
                return Game.GetInstance<EntityModel>().GetEntityById(entityId).GetComponent<PlayerIdData>().PlayerId;
            }

            public IInjectionBinder Game
            {
                get { return ((MVCSContext)Root.context).injectionBinder; }
            }

            public void LoadGame()
            {
                // As the versus screen's signal runs it before the game screen loads.
                Match.App.injectionBinder.Bind<InitializeOpponentDataCommand>();
                Get<InitializeOpponentDataCommand>().Execute();
                Context.firstContext = Match.App;
                Root = new GameObject("PvPGameRoot").AddComponent<PvPGameRoot>();
                Game.GetInstance<GameSetupCompleteSignal>().AddListener(() => SetupComplete = true);
            }

            public void Destroy()
            {
                if (Root != null)
                {
                    Object.DestroyImmediate(Root.gameObject);
                }
                Object.DestroyImmediate((GameObject)Match.App.contextView);
            }
        }

        static void RunFramesUntil(System.Func<bool> condition, double seconds)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(1);
            }
        }

        static readonly int[] PlantsFighters = { 101, 102, 103, 104, 111, 112, 113, 114, 115, 116 };
        static readonly int[] ZombiesFighters = { 201, 202, 203, 204, 211, 212, 213, 214, 215, 216 };

        [Fact]
        public void Two_app_clients_play_a_PvP_match_on_the_stand_in_server_to_a_result()
        {
            var first = Context.firstContext;
            using (var server = new GameServerProcess())
            {
                PlayerPrefs.SetString("pvpUrlKey", server.BaseUrl);
                PlayerPrefs.SetString(BravoNor.Common.HeroesGatsClient.GATS_SERVER_URL_KEY, server.BaseUrl + "gats");
                var plants = new PvpApp("plants-player", FactionType.Plants, "Penelopea", PlantsFighters);
                var zombies = new PvpApp("zombies-player", FactionType.Zombies, "Gargantuar", ZombiesFighters);
                try
                {
                    plants.Get<IMatchmakingClient>().FindMatchAsync();
                    zombies.Get<IMatchmakingClient>().FindMatchAsync();
                    RunFramesUntil(() => plants.Get<PvpModel>().OpponentSelectionData != null && zombies.Get<PvpModel>().OpponentSelectionData != null, 20);

                    plants.LoadGame();
                    zombies.LoadGame();
                    RunFramesUntil(() => plants.SetupComplete && zombies.SetupComplete, 20);
                    plants.Root.SendStartGameSignal();
                    zombies.Root.SendStartGameSignal();
                    RunFramesUntil(() => plants.Lost() != null && zombies.Lost() != null, 60);

                    // Both apps played the same match from the server's state: the same player
                    // lost on both, each with the hero it chose, and each saw the fighters of both
                    // sides, its own AI's and those its opponent's plays brought over the server.
                    Assert.Equal(plants.PlayerId(plants.Lost().TargetId), zombies.PlayerId(zombies.Lost().TargetId));
                    foreach (var app in new[] { plants, zombies })
                    {
                        var model = app.Game.GetInstance<GameModel>();
                        var entities = app.Game.GetInstance<EntityModel>();
                        Assert.True(entities.GetEntityById(app.Lost().TargetId).GetComponent<Health>().CalculateHealth() <= 0);
                        foreach (int id in new[] { model.LocalPlayerId, model.OpponentPlayerId })
                        {
                            bool isPlants = app.PlayerId(id) == "plants-player";
                            Assert.Equal(isPlants ? "Penelopea" : "Gargantuar", entities.GetEntityById(id).GetComponent<Hero>().Guid);
                            // The chosen deck, four of each of its ten fighters, and the hero's superpower.
                            var cards = entities.GetAllEntities().Where(e => e.GetComponent<Card>() != null && e.GetComponent<Owner>() != null && e.GetComponent<Owner>().OwnerId == id)
                                .GroupBy(e => e.GetComponent<Card>().Guid).ToDictionary(g => g.Key, g => g.Count());
                            var chosen = (isPlants ? PlantsFighters : ZombiesFighters).ToDictionary(guid => guid, guid => 4);
                            chosen[isPlants ? 105 : 205] = 1;
                            Assert.Equal(chosen.OrderBy(c => c.Key), cards.OrderBy(c => c.Key));
                        }
                        var fighterOwners = app.Game.GetInstance<History>().GetRecords().OfType<PlayCardToLanesRecord>()
                            .Select(r => entities.GetEntityById(r.CardId).GetComponent<Owner>().OwnerId).Distinct().ToList();
                        Assert.Contains(model.LocalPlayerId, fighterOwners);
                        Assert.Contains(model.OpponentPlayerId, fighterOwners);
                    }
                }
                finally
                {
                    plants.Destroy();
                    zombies.Destroy();
                    Context.firstContext = first;
                    PlayerPrefs.DeleteKey("pvpUrlKey");
                    PlayerPrefs.DeleteKey(BravoNor.Common.HeroesGatsClient.GATS_SERVER_URL_KEY);
                }
            }
        }
    }
}
