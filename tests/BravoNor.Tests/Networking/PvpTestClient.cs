using System;
using System.Collections.Generic;
using BravoNor.Core.Application;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Identity;
using BravoNor.Matchmaking;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;

namespace BravoNor.Tests.Networking
{
    /// <summary>
    /// One player's PvP client, bound as the app binds it, with the app's handlers replaced by
    /// recorders. The client's token tells the server who it is.
    /// </summary>
    public sealed class PvpTestClient : MatchmakingStateUpdateHandler, GameStateUpdateHandler, ServerRequestErrorLogger,
        PvpRetryParametersFactory, ISyncCoordinator, AuthTokenProvider, BuildInfoProvider
    {
        public readonly InjectionBinder Binder = new InjectionBinder();
        /// <summary>
        /// Handler calls in the order they happened.
        /// </summary>
        public readonly List<string> Events = new List<string>();
        /// <summary>
        /// One entry per RequestSyncLevel call. Only the level is recorded, not the data type.
        /// </summary>
        public readonly List<SyncLevelRequired> SyncRequests = new List<SyncLevelRequired>();
        /// <summary>
        /// One instance serves both sending and polling. Changes made after construction still
        /// apply because this same object is returned each time.
        /// </summary>
        public readonly RetryParameters Retry = new RetryParameters();
        public readonly PvpModel Model;
        readonly List<Action> SyncCompleteActions = new List<Action>();
        readonly string Token;

        public PvpTestClient(FrameLoop loop, string baseUrl, string token, FactionType faction, Dictionary<int, int> mainDeck)
        {
            Token = token;
            var urls = new MultiplayerUrlFactory();
            urls.SetUrl(baseUrl);
            // The binder is bound to itself so that injected classes can resolve further instances
            // through it.
            Binder.Bind<IInjectionBinder>().ToValue(Binder);
            Binder.Bind<ChannelLogger>().ToValue(new NullLogger());
            Binder.Bind<JsonWrapper>().ToSingleton();
            Binder.Bind<JsonClassDeserializationWrapper>().ToSingleton();
            Binder.Bind<ISerializationPlatform>().ToValue(new ModelSerializationPlatform(new BitSmasher()));
            Binder.Bind<HttpFactory>().To<RealHttpFactory>().ToSingleton();
            Binder.Bind<IRoutineRunner>().ToValue(loop);
            Binder.Bind<CancelableDelayHandler>().ToValue(loop);
            Binder.Bind<MultiplayerUrlFactory>().ToValue(urls);
            // This object is the single instance behind every one of these interfaces.
            Binder.Bind<AuthTokenProvider>().Bind<BuildInfoProvider>().Bind<MatchmakingStateUpdateHandler>()
                .Bind<GameStateUpdateHandler>().Bind<ServerRequestErrorLogger>().Bind<PvpRetryParametersFactory>()
                .Bind<ISyncCoordinator>().ToValue(this);
            Binder.Bind<PvpModel>().ToSingleton();
            Binder.Bind<BasicStateMachine<Cancelable>>().ToSingleton();
            // The match side as the game context binds it: the engine and game helpers, the model.
            GameBinder.AddBindings(Binder.injector, new ExternalBindings { CardDataProvider = new NoCards() });
            Binder.Bind<GameModel>().ToSingleton();
            MatchmakingClientBinder.BindDependencies(Binder.injector);
            PvpServerCommunicationBinder.BindDependencies(Binder.injector);
            PvpClientBinder.BindDependencies(Binder.injector);

            // The matchmaking screen's states; nothing here cancels.
            var machine = Binder.GetInstance<BasicStateMachine<Cancelable>>();
            machine.Set(MatchmakingState.CANCELLABLE_STATE, NullCancelable.Instance);
            machine.Set(MatchmakingState.UNCANCELLABLE_STATE, NullCancelable.Instance);
            Model = Binder.GetInstance<PvpModel>();
            // The token also becomes the player id, and the hero follows from the faction.
            Model.PlayerSelectionData = new PlayerSelectionData
            {
                PlayerId = token,
                Faction = faction,
                HeroId = faction == FactionType.Plants ? "Penelopea" : "Gargantuar",
                Deck = new Dictionary<string, Dictionary<int, int>> { { PlayerSelectionData.MainDeckKey, mainDeck } }
            };
        }

        // No card is played through the engine here.
        sealed class NoCards : CardDataProvider
        {
            /// <summary>
            /// Returns null for every id.
            /// </summary>
            public CardData GetCardData(int cardGuid) { return null; }
            public void GetAllCards(ICollection<CardData> cards) { }
        }

        public T Get<T>()
        {
            return Binder.GetInstance<T>();
        }

        // The app's matchmaking handler keeps IsCurrentlyMatchmaking: set while waiting, cleared
        // on a match or an error.
        public void HandleWaitingForMatch(string timeToWait) { Model.IsCurrentlyMatchmaking = true; Events.Add("Waiting"); }
        public void HandleMatchMade() { Model.IsCurrentlyMatchmaking = false; Events.Add("MatchMade"); }
        public void HandleMakeMatchError(ServerErrorResponseDto response) { Model.IsCurrentlyMatchmaking = false; Events.Add("MakeMatchError"); }
        public void HandleMatchPollingError(ServerErrorResponseDto response) { Model.IsCurrentlyMatchmaking = false; Events.Add("MatchPollingError"); }
        /// <summary>
        /// Unlike the other matchmaking handlers, these two leave IsCurrentlyMatchmaking unchanged.
        /// </summary>
        public void HandleCreateChallengeError(ServerErrorResponseDto response) { Events.Add("CreateChallengeError"); }
        public void HandleImHereStart() { Events.Add("ImHereStart"); }
        public void HandleImHereError(ServerErrorResponseDto response) { Model.IsCurrentlyMatchmaking = false; Events.Add("ImHereError"); }
        public void HandleError(GameError error) { Model.IsCurrentlyMatchmaking = false; Events.Add("Error"); }

        public void HandleGameInitialized() { Events.Add("GameInitialized"); }
        public void HandleGameStateUpdated() { Events.Add("GameStateUpdated"); }
        /// <summary>
        /// Records the game error code after the event name.
        /// </summary>
        public void HandleGameInitializationError(GameError error, ServerErrorResponseDto dto) { Events.Add("GameInitializationError:" + error.ErrorCode); }
        /// <summary>
        /// Records the HTTP status code after the event name.
        /// </summary>
        public void HandleSendPlayError(GameError error, ServerErrorResponseDto dto) { Events.Add("SendPlayError:" + dto.StatusCode); }
        public void HandleMessagePollError(GameError error, ServerErrorResponseDto dto) { Events.Add("MessagePollError:" + dto.StatusCode); }
        public void HandleFailure(ServiceFailure reason) { Events.Add("Failure:" + reason); }
        public void HandleDuplicatePlayReceived() { Events.Add("DuplicatePlay"); }

        /// <summary>
        /// Every failed attempt that is retried arrives here, which is why these entries are
        /// recorded as Retry.
        /// </summary>
        public void LogError(ServerErrorResponseDto dto) { Events.Add("Retry:" + dto.StatusCode); }

        public RetryParameters GetPlayPollingRetryParameters() { return Retry; }
        public RetryParameters GetPlaySendingRetryParameters() { return Retry; }

        // Syncing with the player-data server is not under test: a sync completes at once.
        public SyncDataType[] AllSyncDataTypes { get { return (SyncDataType[])Enum.GetValues(typeof(SyncDataType)); } }
        /// <summary>
        /// Only records the request. Nothing completes until SyncData runs.
        /// </summary>
        public void RequestSyncLevel(SyncDataType dataType, SyncLevelRequired syncLevel) { SyncRequests.Add(syncLevel); }
        public void AddSyncCompleteAction(Action callback) { SyncCompleteActions.Add(callback); }
        public void RemoveSyncCompleteAction(Action callback) { SyncCompleteActions.Remove(callback); }
        /// <summary>
        /// Runs each completion action once. The list is copied and cleared first, so an action
        /// added during a run waits for the next SyncData.
        /// </summary>
        public void SyncData()
        {
            var actions = SyncCompleteActions.ToArray();
            SyncCompleteActions.Clear();
            foreach (var action in actions)
            {
                action();
            }
        }

        public string GetCurrentAuthToken() { return Token; }
        public string GetBuildVersion() { return "test"; }
        public bool IsLiveEnvironment() { return false; }
        public BuildEnvironment GetBuildEnvironment() { return BuildEnvironment.Development; }
    }
}
