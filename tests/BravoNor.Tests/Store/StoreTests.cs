using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.InteropServices;
using BravoNor.Application;
using BravoNor.Catalog;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Inventory;
using BravoNor.LocalDataStore;
using BravoNor.Multiplayer.Networking;
using BravoNor.PackOpening;
using BravoNor.Purchasing;
using BravoNor.Store;
using BravoNor.Utilities;
using BravoNor.Tests.Meta;
using BravoNor.Tests.Networking;
using Lanronix.Copernicus;
using Lanronix.Copernicus.Unity;
using LanroNix.Utilities;
using Newtonsoft.Json.Linq;
using UnityEngine;
using ValidationAndParsing;
using Xunit;

namespace BravoNor.Tests.Store
{
    [Collection("NimbleSdk")]
    public class StoreTests
    {
        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_addCatalogItem(string sku, string title, float priceDecimal);

        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_setPurchasesPaid(int paid);

        sealed class RecordingSyncRequest : SyncRequest
        {
            public bool? Success;

            public override void OnCompletion(bool success)
            {
                Success = success;
            }
        }

        /// <summary>
        /// The device's platform: the engine stand-in runs as a Linux player, which has no store.
        /// </summary>
        sealed class AndroidDevice : TrackingConstants
        {
            public override string GetPlatformString() { return PLATFORM_STRING_ANDROID; }
        }

        sealed class TestGatsConfig : GatsConfig
        {
            public string GetPlatformName() { return "test"; }
        }

        sealed class NoAbTests : GatsKeyProvider
        {
            public string GetAbTestedGatsKey(string key) { return key; }
        }

        sealed class TestFilePersistor : UnityFilePersistor
        {
            readonly string BasePath;
            public TestFilePersistor(string basePath) : base("metrics_") { BasePath = basePath; }
            protected override string GetBasePath() { return BasePath; }
        }

        /// <summary>
        /// The store's purchasing platform on the device: Google Play.
        /// </summary>
        sealed class GooglePlay : PurchasingPlatformProvider
        {
            public string GetPurchasingPlatform() { return "gp"; }
        }

        /// <summary>
        /// The targeted offers the ads server would send for the store's placement.
        /// </summary>
        sealed class OffersFeed : AsyncStringGetter
        {
            public void GetString(Action<bool, string> onCompletion)
            {
                onCompletion(true, "{\"gems\": [{\"type\": \"sku\", \"skuId\": \"gems_small\"}, {\"type\": \"sku\", \"skuId\": \"no_such_sku\"}]," +
                    " \"packs\": [{\"type\": \"choice\", \"skus\": [\"plants_pack_gems\", \"zombies_pack_silver\"]}]}");
            }
        }

        /// <summary>
        /// The bundles a manifest names, each at one version.
        /// </summary>
        sealed class Bundles : AssetBundleInfosProviderInterface
        {
            readonly string[] Names;
            public Bundles(params string[] names) { Names = names; }
            public IEnumerable<AssetBundleInfo> GetAssetBundleInfos()
            {
                foreach (string name in Names)
                {
                    yield return new AssetBundleInfo(name, new Hash128(1, 2, 3, 4));
                }
            }
        }

        /// <summary>
        /// The store's bindings over the meta client: the SDK purchase service, the server
        /// fulfilment, the catalog and the remote-config client (its server set by the player pref).
        /// </summary>
        static MetaTestClient StoreClient(FrameLoop loop, GameServerProcess server)
        {
            var client = new MetaTestClient(loop, server.BaseUrl, "store-" + Guid.NewGuid().ToString("N"));
            var binder = client.Binder;
            binder.Bind<IActionRouter>().To<MainThreadActionRouter>().ToSingleton();
            binder.Bind<HeroesNimbleMtxFactory>().To<HeroesNimbleMtxFactoryImpl>().ToSingleton();
            binder.Bind<TrackingConstants>().To<AndroidDevice>().ToSingleton();
            binder.Bind<NimbleSynergyEnvironment>().To<NimbleSynergyEnvironmentWrapper>().ToSingleton();
            binder.Bind<PlatformPurchaseService>().To<NimblePlatformPurchaseService>().ToSingleton();
            binder.Bind<PurchaseHistoryResultsReceivedSignal>().ToSingleton();
            binder.Bind<PurchaseWithCashFulfillmentService>().Bind<PurchaseWithGemsFulfillmentService>().To<ServerPurchaseFulfillmentService>().ToSingleton();
            CatalogBinder.GetInstance().BindInjections(binder);
            binder.Bind<GatsFactory>().ToSingleton();
            binder.Bind<GatsConfig>().ToValue(new TestGatsConfig());
            binder.Bind<HeroesNetworkLog>().ToSingleton();
            binder.Bind<GatsClientInterface>().To<HeroesGatsClient>().ToSingleton();
            binder.Bind<GatsThrottle>().ToSingleton();
            client.Get<IActionRouter>().Initialize();
            PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, server.BaseUrl + "gats");
            return client;
        }

        /// <summary>
        /// Frames until the condition holds: the test loop's routines, the engine's coroutines and
        /// the callbacks the SDK queued.
        /// </summary>
        static void RunUntil(FrameLoop loop, Func<bool> condition)
        {
            loop.RunUntil(() =>
            {
                PlayerLoop.RunFrame();
                NimbleBridge_CallbackHelper.Get().Update();
                return condition();
            });
        }

        static void Sync(MetaTestClient client, FrameLoop loop)
        {
            var sync = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
            client.Get<SyncPlayerInventorySignal>().Dispatch(sync);
            RunUntil(loop, () => sync.Success.HasValue);
            Assert.True(sync.Success);
        }

        static Tuple<PlatformPurchaseServiceResults, PurchaseReceipt> BuyOnPlatform(MetaTestClient client, FrameLoop loop, string platformSku)
        {
            Tuple<PlatformPurchaseServiceResults, PurchaseReceipt> answer = null;
            client.Get<PlatformPurchaseService>().RequestPurchase(platformSku, (result, receipt) => answer = Tuple.Create(result, receipt));
            RunUntil(loop, () => answer != null);
            return answer;
        }

        static PurchaseFulfillmentServiceResults Fulfil(MetaTestClient client, FrameLoop loop, PurchaseReceipt receipt)
        {
            PurchaseFulfillmentServiceResults? result = null;
            client.Get<PurchaseWithCashFulfillmentService>().RequestPurchaseWithCashFulfillment(receipt, r => result = r);
            RunUntil(loop, () => result.HasValue);
            return result.Value;
        }

        [Fact]
        public void The_shipped_catalog_gives_each_sku_its_price_platform_id_and_items()
        {
            var client = new MetaTestClient(new FrameLoop());
            CatalogBinder.GetInstance().BindInjections(client.Binder);
            ValidationAndParsing.Catalog catalog = null;
            client.Get<CatalogService>().GetCatalog((ok, loaded) => catalog = loaded);

            Sku gems = catalog.GetSkuFromPlatformIdentifier("gems_small");
            Assert.Equal("cash", gems.Currency);
            Assert.Equal("com.example.mtx.gems_small", gems.GetSkuIdForPlatform("ios"));
            Assert.Equal(100, gems.FulfillmentItems[0].Quantity);
            Sku pack = catalog.GetSku("plants_pack_gems");
            Assert.Equal(100, pack.Cost);
            Assert.Equal("PlantsPack", pack.FulfillmentItems[0].PackId);
            Assert.Null(new JsonCatalogParser().Parse("{\"products\": [{\"id\": \"x\", \"skus\": [{\"id\": \"y\"}]}]}", null));
        }

        [Fact]
        public void The_store_offers_take_skus_prices_and_contents_from_the_catalog_and_the_platform_store()
        {
            NimbleStub_addCatalogItem("gems_small", "Small gems", 1.99f);
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);
                var binder = client.Binder;
                binder.Bind<PurchasingPlatformProvider>().To<GooglePlay>().ToSingleton();
                binder.Bind<AsyncStringGetter>().ToName(JsonTargetedOffersServiceNamedInjection.Datasource).ToValue(new OffersFeed());
                binder.Bind<TargetedOffersService>().To<JsonTargetedOffersService>().ToSingleton();
                binder.Bind<NimbleNotificationListener>().To<NimbleNotificationListenerImpl>().ToSingleton();
                binder.Bind<NimbleCatalogProvider>().To<NimbleCatalogProviderImpl>().ToSingleton();
                binder.Bind<PlatformStoreService>().To<NimblePlatformStoreService>().ToSingleton();
                binder.Bind<StoreOffersService>().To<UnityStoreOffersService>().ToSingleton();
                binder.Bind<OnOffersLoadedSignal>().ToSingleton();
                binder.Bind<OnOffersNotAvailableSignal>().ToSingleton();
                binder.Bind<ForceStoreCacheInvalidationSignal>().ToSingleton();
                binder.Bind<RequestStoreContentSignal>().ToSingleton();
                binder.Bind<StoreOffersHolder>().ToSingleton();
                binder.Bind<PurchaseInfoProvider>().To<PurchaseHistoryProvider>().ToSingleton();
                binder.Bind<PurchaseHistorySummaryPersister>().ToSingleton();
                // The user's saved promotions: none of these offers has one.
                binder.Bind<UserService>().ToValue(null);
                binder.Bind<DateTimeFactory>().To<SystemDateTimeFactory>().ToSingleton();
                binder.Bind<StringFormatter>().ToSingleton();
                binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>();
                binder.Bind<CsvUtilFactory>().ToSingleton();
                binder.Bind<LocalizationMapper>().ToSingleton();
                client.Get<NimbleCatalogProvider>().Initialize(60);
                var gats = client.Get<GatsClientInterface>();
                gats.Initialize(new NoAbTests());
                gats.Update();
                RunUntil(loop, gats.IsInitialized);

                StoreOffers offers = null;
                var service = client.Get<StoreOffersService>();
                service.WhenOffersAreAvailable(loaded => offers = loaded);
                service.LoadPersistentStoreOffersAsync();
                RunUntil(loop, () => offers != null);

                // The shipped toggles put the store tutorial's offer (its unity asset) ahead of the feed's first group.
                var placed = offers.GetOffersByPlacement(StoreOffers.GEMS_PLACEMENT);
                Assert.Equal(2, placed.Count);
                Assert.True(placed[0].IsTutorial);
                Assert.Equal("plants_pack_gems", ((SingleSkuStoreOfferData)placed[0]).SkuId);
                var gems = (SingleSkuStoreOfferData)placed[1];
                Assert.Equal("gems_small", gems.SkuId);
                Assert.Equal("$1.99", gems.Price);
                Assert.Equal("100", gems.Description);
                var pack = (PackStoreComboOfferData)Assert.Single(offers.GetOffersByPlacement(StoreOffers.PACKS_PLACEMENT));
                Assert.Equal("plants_pack_gems", pack.SkuId);
                Assert.Equal("<sprite=0> 100", pack.Price);
                Assert.Equal("<sprite=122> 100", pack.Sku2Price);
            }
        }

        [Fact]
        public void A_real_money_purchase_is_granted_only_when_paid_and_only_once_by_the_server()
        {
            NimbleStub_addCatalogItem("gems_small", "Small gems", 1.99f);
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);

                var unpaid = BuyOnPlatform(client, loop, "gems_small");
                Assert.Equal(PlatformPurchaseServiceResults.ErrorNotCharged, unpaid.Item1);
                Assert.Null(unpaid.Item2);

                NimbleStub_setPurchasesPaid(1);
                try
                {
                    var paid = BuyOnPlatform(client, loop, "gems_small");
                    Assert.Equal(PlatformPurchaseServiceResults.Success, paid.Item1);
                    Assert.Equal(PurchaseFulfillmentServiceResults.Success, Fulfil(client, loop, paid.Item2));
                    Assert.Equal(PurchaseFulfillmentServiceResults.PurchasingAlreadyGranted, Fulfil(client, loop, paid.Item2));
                }
                finally
                {
                    NimbleStub_setPurchasesPaid(0);
                }

                Sync(client, loop);
                Assert.Equal(100, client.Inventory.GemsPurchased);
            }
        }

        /// <summary>
        /// The real purchase flow as StoreBinder binds it (the always-valid SKU check, the SDK's
        /// store, the server's cash and gem fulfilment, the client's silver fulfilment), on the
        /// platform the engine reports (the Windows player: the "cheat." store ids).
        /// </summary>
        static PurchaseRequestHandlerService PurchaseFlow(MetaTestClient client)
        {
            var binder = client.Binder;
            LocalDataBinder.GetInstance().BindInjections(binder);
            Progression.PlayerBindings.BindUser(client);
            client.Commands.Bind<AddCardsToLocalPlayerInventorySignal>().To<AddCardsToLocalPlayerInventoryCommand>();
            client.Commands.Bind<SpendSilverInLocalPlayerInventorySignal>().To<SpendSilverInLocalPlayerInventoryCommand>();
            binder.Bind<SilverCardsInfoProvider>().To<SilverCardsInfoProviderImpl>().ToSingleton();
            binder.Bind<PackOpenedSignal>().ToSingleton();
            binder.Bind<ClearAllUnopenedPacksOnServerSignal>().ToSingleton();
            binder.Bind<UnopenedPacksService>().ToSingleton();
            binder.Bind<PurchaseWithSilverFulfillmentService>().To<ClientPurchaseWithSilverFulfillmentService>().ToSingleton();
            binder.Bind<PurchaseFulfillmentService>().To<CompositePurchaseFulfillmentService>().ToSingleton();
            binder.Bind<PurchasingPlatformProvider>().To<UnityPurchasingPlatformProvider>().ToSingleton();
            binder.Bind<SkuValidationService>().ToName(StoreBinder.PurchaseFlow.Real).To<LocalAlwaysSucceedsSkuValidationService>().ToSingleton();
            binder.Bind<PlatformPurchaseService>().ToName(StoreBinder.PurchaseFlow.Real).To<NimblePlatformPurchaseService>().ToSingleton();
            binder.Bind<PurchaseRequestHandlerService>().ToName(StoreBinder.PurchaseFlow.Real).To<RealPurchaseFlowRequestHandlerService>().ToSingleton();
            binder.Bind<UIBehaviorProgressTracker>().ToSingleton();
            binder.Bind<UIBehaviorProgressPersister>().ToSingleton();
            binder.Bind<Stopwatch>().To<Stopwatch>();
            binder.Bind<ReportUIBehaviorTelemetrySignal>().ToSingleton();
            // The flow's signals: the finalize, telemetry and history commands are not under test.
            binder.Bind<FinalizeFulfilledPurchaseSignal>().ToSingleton();
            binder.Bind<PurchaseMadeSignal>().ToSingleton();
            binder.Bind<SendCopernicusGameCurrencyEventSignal>().ToSingleton();
            binder.Bind<SendCopernicusEcommEventSignal>().ToSingleton();
            client.Get<PackDataModel>().SetPackData(client.Get<StringLoader>().Load(client.Get<FilePaths>().GetPackDataPath()));
            return client.Binder.GetInstance<PurchaseRequestHandlerService>(StoreBinder.PurchaseFlow.Real);
        }

        static PurchaseRequestResult Buy(PurchaseRequestHandlerService flow, FrameLoop loop, string platformSku)
        {
            PurchaseRequestResult? result = null;
            flow.RequestPurchase(platformSku, r => result = r);
            RunUntil(loop, () => result.HasValue);
            return result.Value;
        }

        [Fact]
        public void A_cash_purchase_of_a_shipped_catalog_sku_reaches_the_store_and_answers_unpaid()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);
                var flow = PurchaseFlow(client);

                Assert.Equal(PurchaseRequestResult.PlatformPurchaseErrorNotCharged, Buy(flow, loop, "cheat.gems_large"));
                Assert.Equal(0, client.Inventory.GemsPurchased);
            }
        }

        [Fact]
        public void A_pack_bought_with_gems_comes_with_the_next_sync_holding_cards_or_is_refused_when_they_fall_short()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);
                var flow = PurchaseFlow(client);
                // 150 earned gems reach the server with the next inventory sync.
                client.Get<PlayerInventoryDeltaHolder>().GetLocalPlayerInventory().GemsEarned += 150;
                Sync(client, loop);

                Assert.Equal(PurchaseRequestResult.Success, Buy(flow, loop, "cheat.plants_pack_gems"));
                Assert.Equal(PurchaseRequestResult.FulfillInsufficientCurrency, Buy(flow, loop, "cheat.plants_pack_gems"));

                Sync(client, loop);
                Assert.Equal(50, client.Inventory.GetTotalGems());
                var pack = Assert.Single(client.Get<UnopenedPacksService>().GetPacksToOpen());
                Assert.Equal("PlantsPack", pack.PackTypeId);
                Assert.Equal(3, pack.Contents.Count);
                foreach (var card in pack.Contents)
                {
                    Assert.True(client.Inventory.Cards[int.Parse(card.Id)] > 0);
                }
            }
        }

        [Fact]
        public void A_silver_purchase_through_the_flow_spends_the_silver_and_adds_a_pack_or_is_refused_when_short()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);
                var flow = PurchaseFlow(client);
                client.Inventory.SilverAcquired += 150;

                Assert.Equal(PurchaseRequestResult.Success, Buy(flow, loop, "cheat.plants_pack_silver"));
                Assert.Equal(PurchaseRequestResult.FulfillInsufficientCurrency, Buy(flow, loop, "cheat.plants_pack_silver"));

                Assert.Equal(50, client.Inventory.GetAvailableSilver());
                Assert.Equal("PlantsPack", Assert.Single(client.Get<UnopenedPacksService>().GetPacksToOpen()).PackTypeId);
            }
        }

        [Fact]
        public void A_pvp_game_sends_its_gameplay_metric_once_it_ended_with_how_it_ended_and_forgets_its_match()
        {
            var client = new MetaTestClient(new FrameLoop());
            var binder = client.Binder;
            LocalDataBinder.GetInstance().BindInjections(binder);
            binder.Bind<CopernicusGameplayEvent>().ToSingleton();
            binder.Bind<GameConfig>().ToSingleton();
            binder.Bind<MatchType>().ToSingleton();
            binder.Bind<PvpModel>().ToSingleton();
            binder.Bind<GameWonSignal>().ToSingleton();
            binder.Bind<GameLostSignal>().ToSingleton();
            binder.Bind<PlayerConceededSignal>().ToSingleton();
            binder.Bind<OpponentConcededSignal>().ToSingleton();
            binder.Bind<GameEndedSignal>().ToSingleton();
            binder.Bind<SendCopernicusGameplayEventSignal>().ToSingleton();
            binder.Bind<CopernicusGameplayTracker>().ToSingleton();
            client.Get<GameConfig>().PlayerSelectionData.HeroId = "Penelopea";
            client.Get<MatchType>().SetToPvpMatch();
            client.Get<PvpModel>().MatchmakingTicket = "match-1";
            var localData = client.Get<LocalDataProvider>().GetLocalData();
            var gameplayEvent = client.Get<CopernicusGameplayEvent>();
            var sentStates = new List<CopernicusGameplayEndOfGameState>();
            client.Get<SendCopernicusGameplayEventSignal>().AddListener(() => sentStates.Add(gameplayEvent.EndOfGameState));

            client.Get<CopernicusGameplayTracker>().StartTracking();
            Assert.Equal("match-1", localData.LastKnownPvpMatchId);
            client.Get<PlayerConceededSignal>().Dispatch(MatchResult.Loss);
            Assert.Empty(sentStates);
            client.Get<GameEndedSignal>().Dispatch();

            Assert.Equal(new[] { CopernicusGameplayEndOfGameState.PlayerConceded }, sentStates);
            Assert.True(gameplayEvent.IsPvPMatch);
            Assert.Equal("Penelopea", gameplayEvent.HeroUsed);
            Assert.Equal("match-1", gameplayEvent.PvpMatchId);
            Assert.Equal(string.Empty, localData.LastKnownPvpMatchId);
        }

        [Fact]
        public void Content_download_caches_the_bundles_not_cached_yet_from_the_served_endpoint_and_reports_a_missing_one()
        {
            string contentDir = Path.Combine(Path.GetTempPath(), "store-content-" + Guid.NewGuid().ToString("N"));
            string bundle = "cards-" + Guid.NewGuid().ToString("N") + ".ab";
            // The asset version the version map of the start names.
            CurrentAssetVersion.Version = CurrentAssetVersion.Version ?? "1";
            string versionDir = Path.Combine(contentDir, PlatformProviderFactory.CreatePlatformProvider().GetPlatformAssetBundleFolder(), CurrentAssetVersion.Version);
            Directory.CreateDirectory(versionDir);
            File.WriteAllBytes(Path.Combine(versionDir, bundle), new byte[] { 1, 2, 3 });
            try
            {
                using (var server = new GameServerProcess(2000, "--content", contentDir))
                {
                    var loop = new FrameLoop();
                    var client = StoreClient(loop, server);
                    var binder = client.Binder;
                    binder.Bind<AssetBundleDownloadManagerConfigurationProviderInterface>().To<GatsAssetBundleDownloadManagerConfigurationProvider>().ToSingleton();
                    binder.Bind<AssetBundleUriCreatorInterface>().To<GatsHttpAssetBundleUriCreator>().ToSingleton();
                    binder.Bind<AssetBundleCacheInterface>().To<UnityAssetBundleCache>().ToSingleton();
                    var gats = client.Get<GatsClientInterface>();
                    gats.Initialize(new NoAbTests());
                    gats.Update();
                    RunUntil(loop, gats.IsInitialized);
                    var scheduler = client.Get<AsyncScheduler>();
                    var uris = client.Get<AssetBundleUriCreatorInterface>();

                    Func<Bundles, Tuple<int, DownloadStatistics, List<string>>> precache = bundles =>
                    {
                        var failedUris = new List<string>();
                        DownloadStatistics statistics = null;
                        var precacher = new AssetBundlesPrecacher(scheduler, new DownloadOperationFactory(scheduler, new LastWwwRequestTracker()),
                            bundles, uris, client.Get<AssetBundleCacheInterface>(), new DownloadQueue(2));
                        precacher.DownloadError += (sender, error) => failedUris.Add(error.Uri);
                        precacher.AllDownloadsComplete += (sender, finished) => statistics = finished.DownloadStatistics;
                        precacher.PrepareAssetBundlesDownloadQueue();
                        precacher.StartPrecachingNeededAssetBundles();
                        RunUntil(loop, () => statistics != null);
                        return Tuple.Create(precacher.TotalDownloadCount, statistics, failedUris);
                    };

                    var first = precache(new Bundles(bundle));
                    Assert.Equal(1, first.Item1);
                    Assert.Equal(1, first.Item2.SuccessfulDownloadCount);
                    Assert.Empty(first.Item3);

                    // The cached bundle is not fetched again; the one the server lacks fails.
                    var second = precache(new Bundles(bundle, "missing.ab"));
                    Assert.Equal(1, second.Item1);
                    Assert.Equal(1, second.Item2.FailedDownloadCount);
                    Assert.Equal(uris.CreateUriFromAssetBundleName("missing.ab"), Assert.Single(second.Item3));
                }
            }
            finally
            {
                Directory.Delete(contentDir, true);
            }
        }

        [Fact]
        public void The_served_minimum_app_version_blocks_an_older_build_and_lets_a_current_one_start()
        {
            string configFile = Path.GetTempFileName();
            File.WriteAllText(configFile, "{\"Properties\": {\"MinimumAppVersion\": \"99.0.0\"}}");
            try
            {
                Assert.True(StartIsBlocked(configFile));
                Assert.False(StartIsBlocked(null));
            }
            finally
            {
                File.Delete(configFile);
            }
        }

        /// <summary>
        /// Runs the version gate of the start against the remote config that the server serves
        /// (its shipped defaults when no file is given): true when the gate holds the start.
        /// </summary>
        static bool StartIsBlocked(string configFile)
        {
            using (var server = configFile == null ? new GameServerProcess() : new GameServerProcess(2000, "--config", configFile))
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);
                var binder = client.Binder;
                binder.Bind<LocalizedStringReader>().To<AssetBundleLocalizedStringReader>();
                binder.Bind<CsvUtilFactory>().ToSingleton();
                binder.Bind<LocalizationMapper>().ToSingleton();
                binder.Bind<strange.extensions.context.api.IContext>().ToValue(new strange.extensions.context.impl.MVCSContext()).ToName(strange.extensions.context.api.ContextKeys.CONTEXT);
                binder.Bind<GameObjectInstantiator>().To<UnityGameObjectInstantiator>().ToSingleton();
                binder.Bind<ResourceInstantiator>().To<UnityResourceInstantiator>().ToSingleton().ToName(BravoNor.Application.AppContext.AppRootBindingNames.ResourceLoader);
                binder.Bind<EnforceMinimumAppVersionCommand>();
                var gats = client.Get<GatsClientInterface>();
                gats.Initialize(new NoAbTests());
                gats.Update();
                RunUntil(loop, gats.IsInitialized);

                var gate = client.Get<EnforceMinimumAppVersionCommand>();
                gate.Execute();
                return gate.retain;
            }
        }

        [Fact]
        public void The_served_remote_config_is_read_and_a_metric_reaches_the_intake_it_names()
        {
            string configFile = Path.GetTempFileName();
            string metricsDir = Path.Combine(Path.GetTempPath(), "store-metrics-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(configFile, "{\"Throttles\": {\"Ecomm\": {\"value\": 1.0}}, \"Properties\": {\"MinimumAppVersion\": \"99.0.0\"}}");
            try
            {
                using (var server = new GameServerProcess(2000, "--config", configFile))
                {
                    var loop = new FrameLoop();
                    var client = StoreClient(loop, server);
                    var gats = client.Get<GatsClientInterface>();
                    gats.Initialize(new NoAbTests());
                    gats.Update();
                    RunUntil(loop, gats.IsInitialized);
                    Assert.Equal("99.0.0", gats.GetStringProperty("MinimumAppVersion", string.Empty));

                    var throttle = new ThrottleFrom(client.Get<GatsThrottle>());
                    var persistor = new TestFilePersistor(metricsDir);
                    ICopernicus copernicus = new CopernicusFactory().CreateCopernicus(
                        new GameObject("Metrics").AddComponent<HeroesCopernicusComponent>(), throttle,
                        gats.GetEnvironmentStringProperty("CopernicusUrl", null), "test", "test", "1.0", "1.0", "device",
                        client.Get<HeroesNetworkLog>(), true, persistor, new DefaultSamplingKeyProvider(persistor, client.Get<HeroesNetworkLog>()));
                    copernicus.SendMetric("Ecomm", new Hashtable { { "SKU", "gems_small" } });

                    JArray received = null;
                    using (var http = new HttpClient())
                    {
                        RunUntil(loop, () =>
                        {
                            copernicus.Update();
                            received = JArray.Parse(http.GetStringAsync(server.BaseUrl + "metrics/received").Result);
                            return received.Count > 0;
                        });
                    }
                    Assert.Equal("Ecomm", (string)received[0]["MetricsType"]);
                    Assert.Equal("gems_small", (string)received[0]["SKU"]);
                }
            }
            finally
            {
                File.Delete(configFile);
                if (Directory.Exists(metricsDir))
                {
                    Directory.Delete(metricsDir, true);
                }
            }
        }

        sealed class ThrottleFrom : IThrottleProvider
        {
            readonly IThrottle Throttle;
            public ThrottleFrom(IThrottle throttle) { Throttle = throttle; }
            public IThrottle GetThrottle() { return Throttle; }
        }
    }
}
