using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Matchmaking;
using BravoNor.Inventory;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using BravoNor.NetworkRequest;
using BravoNor.Tests.Networking;
using BravoNor.Utilities;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using UnityEngine;
using ValidationAndParsing;

namespace BravoNor.Tests.Meta
{
    /// <summary>
    /// The app's collection services bound as their binders bind them, over the shipped card, hero
    /// and pack data; the servers are reached through the player pref the server environment reads.
    /// </summary>
    public sealed class MetaTestClient : AuthTokenProvider, BuildInfoProvider, ISyncCoordinator
    {
        public readonly IInjectionBinder Binder;
        public readonly ICommandBinder Commands;
        /// <summary>
        /// Returned as the auth token on every request.
        /// </summary>
        readonly string Token;

        /// <summary>
        /// With no server URL given, the server environment reads whatever URL the player pref
        /// already holds.
        /// </summary>
        public MetaTestClient(FrameLoop loop, string serverUrl = null, string token = "meta-player")
        {
            Token = token;
            Binder = InjectorUtil.CreateInjector().binder;
            Binder.Bind<IInjectionBinder>().ToValue(Binder);
            Binder.Bind<BravoNor.Application.Logger>().To<UnityLogger>().ToSingleton();
            Binder.Bind<ChannelLoggerHistory>().ToSingleton();
            Binder.Bind<TimeProvider>().To<UnityTimeProvider>().ToSingleton();
            Binder.Bind<PlayerPrefsProvider>().To<UnityPlayerPrefsProvider>().ToSingleton();
            Binder.Bind<ChannelLogger>().To<UnityChannelLogger>().ToSingleton();
            Binder.Bind<AsyncScheduler>().ToValue(new GameObject("Scheduler").AddComponent<AsyncSchedulerComponent>());
            Binder.Bind<DebugConfig>().To<NoCheatsConfig>().ToSingleton();
            Binder.Bind<ResourceLoader>().To<UnityResourceLoader>().ToSingleton();
            Binder.Bind<StringLoader>().To<ResourceStringLoader>().ToSingleton();
            Binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            Binder.Bind<LocaleProvider>().ToValue(HardCodedLocaleProvider.GetEnUsLocaleProvider());
            Binder.Bind<ILanguageCodeCorrector>().To<LanguageCodeCorrector>().ToSingleton();
            Binder.Bind<FilePaths>().ToSingleton();
            // One instance is both provider and setter, so the loaded cards are seen through the
            // provider.
            var mapper = new CardDataMapper();
            Binder.Bind<CardDataProvider>().ToValue(mapper);
            Binder.Bind<CardDataSetter>().ToValue(mapper);
            Binder.Bind<CardDataLoaderAndMapper>().ToSingleton();
            Binder.Bind<JsonHeroConfigDataService>().ToSingleton();
            Binder.Bind<JsonHeroListDataService>().ToSingleton();
            Binder.Bind<HeroDataService>().To<JsonHeroDataService>().ToSingleton();
            Binder.Bind<LoadAllCardDataCommand>();
            // The cards are loaded before the hero, pack and inventory services that read them are
            // resolved.
            Binder.GetInstance<LoadAllCardDataCommand>().Execute();

            Binder.Bind<PlayerInventoryHolder>().To<PlayerInventoryHolderImpl>().ToSingleton();
            Binder.Bind<DeckEditorDeckValidator>().ToSingleton();
            Binder.Bind<IPackFactory>().To<PackFactory>().ToSingleton();
            Binder.Bind<PackDataCollectionFactory>().To<PackCollectionFactoryImpl>();
            Binder.Bind<ICardDataProvider>().To<HeroesEditorCardDataProvider>().ToSingleton();
            Binder.Bind<PackDataModel>().ToSingleton();

            if (serverUrl != null)
            {
                // The pref must be written before ServerEnvironment is resolved, which reads it.
                // Player prefs outlive this client.
                PlayerPrefs.SetString(ServerEnvironment.SERVER_URL_KEY, serverUrl);
            }
            Binder.Bind<ServerEnvironment>().ToSingleton();
            // The test's frame loop both runs routines and handles delays.
            Binder.Bind<IRoutineRunner>().ToValue(loop);
            Binder.Bind<CancelableDelayHandler>().ToValue(loop);
            Binder.Bind<HttpFactory>().To<RealHttpFactory>().ToSingleton();
            // The client itself answers as auth token provider, build info provider and sync
            // coordinator.
            Binder.Bind<AuthTokenProvider>().Bind<BuildInfoProvider>().Bind<ISyncCoordinator>().ToValue(this);
            // Not a singleton, so each resolve gets a new processor.
            Binder.Bind<WebRequestProcessor>().To<JsonWebRequestProcessor>();
            Binder.Bind<WebRequestFactory>().To<WebRequestFactory>();
            Binder.Bind<HttpResponseDelegateFactory>().ToSingleton();
            Binder.Bind<NimbleNetwork>().To<NimbleNetworkWrapper>().ToSingleton();
            // The shipped toggles, loaded as the start sequence loads them.
            Binder.Bind<FeatureTogglesInterface>().To<FeatureToggles>().ToSingleton();
            Binder.Bind<FeatureTogglesLoadedSignal>().ToSingleton();
            Binder.Bind<LoadFeatureTogglesCommand>();
            // The toggles are loaded now, so services resolved later see them.
            Binder.GetInstance<LoadFeatureTogglesCommand>().Execute();
            Binder.Bind<GuidGenerator>().ToSingleton();
            Binder.Bind<FileSystem>().To<FileSystemImpl>().ToSingleton();
            Binder.Bind<ISerializationPlatform>().ToValue(new ModelSerializationPlatform(new BitSmasher()));
            var identity = new IdentityProvider();
            // A new id for each client, so clients never share one; the token stays "meta-player"
            // unless one is given.
            identity.SetIdentity("meta-" + System.Guid.NewGuid().ToString("N"), token);
            Binder.Bind<IdentityProvider>().ToValue(identity);
            Binder.Bind<PlayerDataStoreLocator>().ToSingleton();
            Binder.Bind<LocalPlayerInventoryPersister>().ToSingleton();
            Binder.Bind<LocalPlayerInventoryDeltaPersister>().ToSingleton();
            Binder.Bind<LocalPlayerInventorySyncPersister>().ToSingleton();
            Binder.Bind<PlayerInventoryDeltaHolder>().To<PlayerInventoryDeltaHolderImpl>().ToSingleton();
            Binder.Bind<PlayerInventoryDtoTranslator>().ToSingleton();
            Binder.Bind<BravoNor.Quests.QuestWebRedeemer>().ToSingleton();
            Binder.Bind<PlayerInventoryModifiedSignal>().ToSingleton();

            // A new player: empty inventory, no changes to sync yet.
            Get<PlayerInventoryHolder>().SetLocalPlayerInventory(new PlayerInventory());
            Get<PlayerInventoryDeltaHolder>().SetLocalPlayerInventory(new PlayerInventory());

            Commands = new SignalCommandBinder();
            // The command binder needs injecting before its bindings can build commands.
            Binder.injector.Inject(Commands);
            // Dispatching the sync signal runs the sync command.
            Commands.Bind<SyncPlayerInventorySignal>().To<SyncPlayerInventoryCommand>();
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        public PlayerInventory Inventory
        {
            get { return Get<PlayerInventoryHolder>().GetLocalPlayerInventory(); }
        }

        public string GetCurrentAuthToken() { return Token; }
        public string GetBuildVersion() { return "test"; }
        public bool IsLiveEnvironment() { return false; }
        /// <summary>
        /// Every value of the enum, so every data type counts as synced.
        /// </summary>
        public SyncDataType[] AllSyncDataTypes { get { return (SyncDataType[])System.Enum.GetValues(typeof(SyncDataType)); } }
        // The test runs the syncs it needs itself.
        public void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired syncLevel) { }
        public void SyncData() { }
        public void AddSyncCompleteAction(System.Action callback) { }
        public void RemoveSyncCompleteAction(System.Action callback) { }
        /// <summary>
        /// Paired with IsLiveEnvironment returning false.
        /// </summary>
        public BuildEnvironment GetBuildEnvironment() { return BuildEnvironment.Development; }
    }
}
