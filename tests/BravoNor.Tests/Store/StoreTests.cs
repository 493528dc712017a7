using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using BravoNor.Application;
using BravoNor.Catalog;
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.CopernicusEvents;
using BravoNor.Core.Utilities;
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
using UnityEngine;
using ValidationAndParsing;
using Xunit;

namespace BravoNor.Tests.Store
{
    /// <summary>
    /// Tests in one xUnit collection run one at a time. The native stub's catalog and paid flag are
    /// therefore never changed by two tests at once.
    /// </summary>
    [Collection("NimbleSdk")]
    public class StoreTests
    {
        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_addCatalogItem(string sku, string title, float priceDecimal);

        /// <summary>
        /// Set to 1 only around a purchase that must be paid, and always back to 0 in a finally so
        /// later tests start unpaid.
        /// </summary>
        [DllImport("NimbleCInterface")]
        static extern void NimbleStub_setPurchasesPaid(int paid);

        sealed class RecordingSyncRequest : SyncRequest
        {
            /// <summary>
            /// Null until OnCompletion runs. Callers wait on HasValue, then read the result.
            /// </summary>
            public bool? Success;

            public override void OnCompletion(bool success)
            {
                Success = success;
            }
        }

        sealed class NoAbTests : GatsKeyProvider
        {
            /// <summary>
            /// Every key maps to itself.
            /// </summary>
            public string GetAbTestedGatsKey(string key) { return key; }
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
                    // Every bundle gets the same fixed hash. A second precache therefore sees the
                    // version cached by the first.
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
            // A fresh player id per client keeps the server's record of granted purchases and
            // inventory from carrying over between tests.
            var client = new MetaTestClient(loop, server.BaseUrl, "store-" + Guid.NewGuid().ToString("N"));
            var binder = client.Binder;
            binder.Bind<IActionRouter>().To<MainThreadActionRouter>().ToSingleton();
            binder.Bind<HeroesNimbleMtxFactory>().To<HeroesNimbleMtxFactoryImpl>().ToSingleton();
            binder.Bind<TrackingConstants>().To<TrackingConstants>().ToSingleton();
            binder.Bind<NimbleSynergyEnvironment>().To<NimbleSynergyEnvironmentWrapper>().ToSingleton();
            binder.Bind<PlatformPurchaseService>().To<NimblePlatformPurchaseService>().ToSingleton();
            binder.Bind<PurchaseHistoryResultsReceivedSignal>().ToSingleton();
            // Cash and gem fulfilment resolve to one shared ServerPurchaseFulfillmentService.
            binder.Bind<PurchaseWithCashFulfillmentService>().Bind<PurchaseWithGemsFulfillmentService>().To<ServerPurchaseFulfillmentService>().ToSingleton();
            CatalogBinder.GetInstance().BindInjections(binder);
            binder.Bind<GatsFactory>().ToSingleton();
            binder.Bind<GatsConfig>().ToValue(new GameObject("GatsConfig").AddComponent<HeroesGatsConfig>());
            binder.Bind<HeroesNetworkLog>().ToSingleton();
            binder.Bind<GatsClientInterface>().To<HeroesGatsClient>().ToSingleton();
            binder.Bind<GatsThrottle>().ToSingleton();
            // The router is initialized here, before any request that routes its callbacks through
            // it.
            client.Get<IActionRouter>().Initialize();
            // PlayerPrefs outlive a test, so each client overwrites the URL with its own server's.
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
                // Each frame runs the engine, then delivers the SDK's queued callbacks, then
                // checks the condition. A result delivered in this frame therefore ends the wait.
                PlayerLoop.RunFrame();
                NimbleBridge_CallbackHelper.Get().Update();
                return condition();
            });
        }

        static void Sync(MetaTestClient client, FrameLoop loop)
        {
            var sync = new RecordingSyncRequest { LevelRequired = SyncLevelRequired.AlwaysTry };
            client.Get<SyncPlayerInventorySignal>().Dispatch(sync);
            // Success stays null until the sync completes. Assert.True then passes only for a
            // completed, successful sync.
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
            // Nullable, so "no answer yet" is told apart from every real result.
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

            // The catalog is used without running a frame, so GetCatalog must call back before it
            // returns.
            Sku gems = catalog.GetSkuFromPlatformIdentifier("gems_small");
            Assert.Equal("cash", gems.Currency);
            Assert.Equal("com.example.mtx.gems_small", gems.GetSkuIdForPlatform("ios"));
            Assert.Equal(100, gems.FulfillmentItems[0].Quantity);
            Sku pack = catalog.GetSku("plants_pack_gems");
            Assert.Equal(100, pack.Cost);
            Assert.Equal("PlantsPack", pack.FulfillmentItems[0].PackId);
            // A product whose SKU carries only an id does not parse at all. The parser returns
            // null rather than a partial catalog.
            Assert.Null(new JsonCatalogParser().Parse("{\"products\": [{\"id\": \"x\", \"skus\": [{\"id\": \"y\"}]}]}", null));
        }

        [Fact]
        public void A_paid_real_money_purchase_is_granted_only_once_by_the_server()
        {
            // The SKU is added to the native stub before the purchase, so the platform store can
            // resolve it.
            NimbleStub_addCatalogItem("gems_small", "Small gems", 1.99f);
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);

                NimbleStub_setPurchasesPaid(1);
                try
                {
                    var paid = BuyOnPlatform(client, loop, "gems_small");
                    Assert.Equal(PlatformPurchaseServiceResults.Success, paid.Item1);
                    Assert.Equal(PurchaseFulfillmentServiceResults.Success, Fulfil(client, loop, paid.Item2));
                    // The same receipt a second time is answered PurchasingAlreadyGranted rather
                    // than granted again.
                    Assert.Equal(PurchaseFulfillmentServiceResults.PurchasingAlreadyGranted, Fulfil(client, loop, paid.Item2));
                }
                finally
                {
                    NimbleStub_setPurchasesPaid(0);
                }

                Sync(client, loop);
                // 100 is one grant of gems_small, so the second fulfil added nothing on the
                // server.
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
            // These parts are bound under PurchaseFlow.Real, the same name the flow itself is
            // fetched by below.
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
            // Pack data is loaded before any purchase so that pack SKUs can be fulfilled with
            // their packs.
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
        public void A_pack_bought_with_gems_the_server_does_not_hold_is_refused()
        {
            using (var server = new GameServerProcess())
            {
                var loop = new FrameLoop();
                var client = StoreClient(loop, server);
                var flow = PurchaseFlow(client);
                // 150 gems on the device only: the server holds none.
                client.Inventory.GemsEarned += 150;

                Assert.Equal(PurchaseRequestResult.FulfillInsufficientCurrency, Buy(flow, loop, "cheat.plants_pack_gems"));
                // A refused purchase adds no pack.
                Assert.Empty(client.Get<UnopenedPacksService>().GetPacksToOpen());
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
                // The first buy leaves 150 − 100 = 50 silver. That is short of a second pack, so
                // the second buy is refused.
                client.Inventory.SilverAcquired += 150;

                Assert.Equal(PurchaseRequestResult.Success, Buy(flow, loop, "cheat.plants_pack_silver"));
                Assert.Equal(PurchaseRequestResult.FulfillInsufficientCurrency, Buy(flow, loop, "cheat.plants_pack_silver"));

                Assert.Equal(50, client.Inventory.GetAvailableSilver());
                // Exactly one pack, because the refused purchase added none.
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
            // These are set before StartTracking, which copies the ticket into local data as the
            // last known match.
            client.Get<PvpModel>().MatchmakingTicket = "match-1";
            var localData = client.Get<LocalDataProvider>().GetLocalData();
            var gameplayEvent = client.Get<CopernicusGameplayEvent>();
            var sentStates = new List<CopernicusGameplayEndOfGameState>();
            // The event object is one shared singleton, so its end state is read when the signal
            // fires.
            client.Get<SendCopernicusGameplayEventSignal>().AddListener(() => sentStates.Add(gameplayEvent.EndOfGameState));

            client.Get<CopernicusGameplayTracker>().StartTracking();
            Assert.Equal("match-1", localData.LastKnownPvpMatchId);
            client.Get<PlayerConceededSignal>().Dispatch(MatchResult.Loss);
            // A concession alone sends nothing. The metric waits for GameEndedSignal.
            Assert.Empty(sentStates);
            client.Get<GameEndedSignal>().Dispatch();

            Assert.Equal(new[] { CopernicusGameplayEndOfGameState.PlayerConceded }, sentStates);
            Assert.True(gameplayEvent.IsPvPMatch);
            Assert.Equal("Penelopea", gameplayEvent.HeroUsed);
            Assert.Equal("match-1", gameplayEvent.PvpMatchId);
            // Once the metric is sent, the remembered match id is cleared to an empty string.
            Assert.Equal(string.Empty, localData.LastKnownPvpMatchId);
        }

        [Fact]
        public void Content_download_caches_the_bundles_not_cached_yet_from_the_served_endpoint_and_reports_a_missing_one()
        {
            string contentDir = Path.Combine(Path.GetTempPath(), "store-content-" + Guid.NewGuid().ToString("N"));
            // A fresh bundle name means no earlier run has it in the engine's cache.
            string bundle = "cards-" + Guid.NewGuid().ToString("N") + ".ab";
            // The asset version the version map of the start names.
            CurrentAssetVersion.Version = CurrentAssetVersion.Version ?? "1";
            // The content directory is laid out as platform folder, then asset version, then
            // bundle file.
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
                    // Precaching starts only once the client reports initialized.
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
                        // TotalDownloadCount is the number of bundles this precacher queued, not
                        // the number that succeeded.
                        return Tuple.Create(precacher.TotalDownloadCount, statistics, failedUris);
                    };

                    // This first pass only caches the bundle. Its result is not checked.
                    precache(new Bundles(bundle));

                    // The cached bundle is not fetched again; the one the server lacks fails.
                    var second = precache(new Bundles(bundle, "missing.ab"));
                    // Only missing.ab is queued. The bundle cached by the first pass is skipped.
                    Assert.Equal(1, second.Item1);
                    Assert.Equal(1, second.Item2.FailedDownloadCount);
                    // The error carries exactly the URI the creator builds for that name.
                    Assert.Equal(uris.CreateUriFromAssetBundleName("missing.ab"), Assert.Single(second.Item3));
                }
            }
            finally
            {
                // The content directory is deleted recursively even if the server or an assert
                // failed.
                Directory.Delete(contentDir, true);
            }
        }
    }
}
