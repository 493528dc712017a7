using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.CopernicusEvents;
using BravoNor.Engine;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.PVP;
using BravoNor.Tests.Networking;
using BravoNor.Utilities;
using Lanronix.Copernicus;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;
using Xunit;

namespace BravoNor.Tests.Social
{
    /// <summary>
    /// PvP matchmaking as the app runs it: MatchmakingStartSignal runs the app's
    /// MatchmakingStartCommand, whose matchmaking client reports through the app's
    /// UnityMatchmakingStateUpdateHandler. Bound as PvpBinder, CopernicusBinder and LocalDataBinder
    /// bind them, over the 005 client of tests/Networking.
    /// </summary>
    public class AppMatchmakingTests
    {
        /// <summary>
        /// Telemetry is not under test: the metrics the app sends are kept here.
        /// </summary>
        sealed class MetricsSink : CopernicusClient
        {
            public readonly List<KeyValuePair<string, Hashtable>> Sent = new List<KeyValuePair<string, Hashtable>>();

            public void Initialize(MonoBehaviour owningBehavior) { }
            public bool IsInitialized() { return true; }
            public void Update() { }
            public void SaveQueue() { }
            public Hashtable GetBasePayload() { return new Hashtable(); }
            public Hashtable GetMinimalBasePayLoad() { return new Hashtable(); }
            public void SendMetric(string inMetricsType, Hashtable inPayload) { Sent.Add(new KeyValuePair<string, Hashtable>(inMetricsType, inPayload)); }
            public void SendMetric(string inMetricsType, Hashtable inPayload, SamplingKeyProvider samplingKeyProvider) { SendMetric(inMetricsType, inPayload); }
        }

        sealed class Player
        {
            public readonly PvpTestClient Client;
            public readonly MetricsSink Metrics = new MetricsSink();
            public bool MatchComplete;
            public string Error;

            public Player(FrameLoop loop, string serverUrl, string token, FactionType faction)
            {
                Client = new PvpTestClient(loop, serverUrl, token, faction, Enumerable.Range(1, 10).ToDictionary(card => card, card => 4));
                IInjectionBinder binder = Client.Binder;
                binder.Bind<PlayerPrefsProvider>().To<UnityPlayerPrefsProvider>().ToSingleton();
                binder.Bind<FilePaths>().ToSingleton();
                binder.Bind<FileSystem>().To<FileSystemImpl>().ToSingleton();
                var identity = new IdentityProvider();
                identity.SetIdentity(token + "-" + System.Guid.NewGuid().ToString("N"), token);
                binder.Bind<IdentityProvider>().ToValue(identity);
                binder.Bind<PlayerDataStoreLocator>().ToSingleton();
                LocalDataBinder.GetInstance().BindInjections(binder);
                CopernicusBinder.GetInstance().BindInjections(binder);
                binder.Bind<CopernicusClient>().ToValue(Metrics);
                binder.Bind<CopernicusGameplayEvent>().ToSingleton();
                binder.Bind<CopernicusGameplayMatchmakingTracker>().ToSingleton();
                binder.Bind<GameConfig>().ToSingleton();
                binder.Bind<ServerEnvironment>().ToSingleton();
                binder.Bind<WebRequestProcessor>().To<JsonWebRequestProcessor>();
                binder.Bind<WebRequestFactory>().To<WebRequestFactory>();
                binder.Bind<HttpResponseDelegateFactory>().ToSingleton();
                binder.Bind<NimbleNetwork>().To<NimbleNetworkWrapper>().ToSingleton();
                binder.Bind<TimeProvider>().To<UnityTimeProvider>().ToSingleton();
                binder.Bind<Stopwatch>().To<Stopwatch>();
                binder.Bind<DebugConfig>().To<NoCheatsConfig>().ToSingleton();
                binder.Bind<AsyncScheduler>().ToValue(new GameObject("Scheduler").AddComponent<AsyncSchedulerComponent>());
                binder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton();
                binder.Bind<StringLoader>().To<ResourceStringLoader>().ToSingleton();
                binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>().ToSingleton();
                binder.Bind<LocaleProvider>().ToValue(HardCodedLocaleProvider.GetEnUsLocaleProvider());
                binder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton();
                binder.Bind<CsvUtilFactory>().ToSingleton();
                binder.Bind<LocalizationMapper>().ToSingleton();

                // PvpBinder's matchmaking bindings.
                binder.Bind<GameErrorMessageFactory>().To<GameErrorMessageFactory>();
                binder.Bind<Pinger>().To<AsynchPinger>();
                binder.Bind<PingSender>().To<WebRequestPingSender>();
                binder.Bind<MatchmakingErrorSignal>().ToSingleton();
                binder.Bind<MatchMakingWaitingSignal>().ToSingleton();
                binder.Bind<MatchmakingStateUpdateHandler>().To<UnityMatchmakingStateUpdateHandler>();
                binder.Bind<MatchmakingStartSignal>().ToSingleton();
                binder.Bind<MatchmakingCompleteSignal>().ToSingleton();
                binder.Bind<PingStatsSignal>().ToSingleton();
                binder.Bind<PvpSamplingKeyProvider>().ToSingleton();
                binder.Bind<PvPMatchProgressTracker>().ToSingleton();
                var commands = new SignalCommandBinder();
                binder.injector.Inject(commands);
                commands.Bind<MatchmakingStartSignal>().To<MatchmakingStartCommand>();

                // The selection the player made on the PvP screens.
                binder.GetInstance<GameConfig>().PlayerSelectionData = Client.Model.PlayerSelectionData;
                binder.GetInstance<MatchmakingCompleteSignal>().AddListener(() => MatchComplete = true);
                binder.GetInstance<MatchmakingErrorSignal>().AddListener(error => Error = error);
            }

            public T Get<T>()
            {
                return Client.Get<T>();
            }
        }

        [Fact]
        public void TwoPlayersStartingMatchmakingThroughTheAppAreMatchedWithEachOther()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, server.BaseUrl);
                var plants = new Player(loop, server.BaseUrl, "app-plants", FactionType.Plants);
                var zombies = new Player(loop, server.BaseUrl, "app-zombies", FactionType.Zombies);

                plants.Get<MatchmakingStartSignal>().Dispatch();
                loop.RunUntil(() => plants.Client.Model.IsCurrentlyMatchmaking || plants.Error != null);
                zombies.Get<MatchmakingStartSignal>().Dispatch();
                loop.RunUntil(() => (plants.MatchComplete && zombies.MatchComplete) || plants.Error != null || zombies.Error != null);

                Assert.Null(plants.Error);
                Assert.Null(zombies.Error);
                Assert.Equal(plants.Client.Model.MatchmakingTicket, zombies.Client.Model.MatchmakingTicket);
                Assert.Equal("app-zombies", plants.Client.Model.OpponentSelectionData.PlayerId);
                Assert.Equal("app-plants", zombies.Client.Model.OpponentSelectionData.PlayerId);
                Assert.False(plants.Client.Model.IsCurrentlyMatchmaking);
                // The app's trackers saw the search through: time to match, and the progress
                // metrics from polling through the im-here step to match made under one session.
                Assert.True(plants.Get<CopernicusGameplayEvent>().TimeToMatch > 0);
                var progress = plants.Metrics.Sent.Where(metric => metric.Key == PvPMatchProgressTracker.PVP_MM_PROGRESS_TABLE)
                    .Select(metric => metric.Value).ToList();
                Assert.Equal(
                    new[] { PvPMatchProgressMetricsEvent.MatchPollingStart, PvPMatchProgressMetricsEvent.ImHereStart, PvPMatchProgressMetricsEvent.MatchMade }.Select(e => e.ToString()),
                    progress.Select(metric => (string)metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_EVENT_KEY]));
                Assert.Single(progress.Select(metric => metric[PvPMatchProgressTracker.PVP_MM_PROGRESS_GUID_KEY]).Distinct());
            }
        }
    }
}
