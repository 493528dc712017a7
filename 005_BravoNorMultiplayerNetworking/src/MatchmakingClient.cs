using BravoNor.Engine;
using BravoNor.Multiplayer.Config;
using System;
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Core.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingClient : IMatchmakingClient
    {
        [Inject] public ChannelLogger Logger { private get; set; }
        [Inject] public ISerializationPlatform SerializationPlatform { get; set; }
        [Inject] public MultiplayerUrlFactory MultiplayerConfig { get; set; }
        [Inject] public PvpModel PvpModel { private get; set; }
        [Inject] public JsonWrapper JsonWraps { private get; set; }
        [Inject] public PvpDataPoster Poster { private get; set; }
        [Inject] public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }
        [Inject] public IRoutineRunner Runner { get; set; }
        [Inject] public BasicStateMachine<Cancelable> MatchMakingStateMachine { get; set; }

        /// <summary>
        /// Handle of the latest cancellable post; null before any request or after an uncancellable
        /// one, in which case CancelMatchmaking does nothing.
        /// </summary>
        Cancelable cachedPostHandle;

        public void FindMatchAsync()
        {
            var requestData = BuildRequestBody();
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.MatchMaking);

            MakeCancellableRequest(url, requestData, StateUpdateHandler.HandleMakeMatchError);
        }

        public void PollForMatch()
        {
            var requestData = BuildRequestBody();
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.MatchPoll);

            MakeCancellableRequest(url, requestData, StateUpdateHandler.HandleMatchPollingError);
        }

        public void SendImHereRequest(string gameId)
        {
            // HandleImHereStart runs before the body is built, so it has already been called if
            // building the body throws.
            StateUpdateHandler.HandleImHereStart();
            var requestData = BuildImHereRequestBody(gameId);
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.ImHere);

            MakeUncancellableRequest(url, requestData, StateUpdateHandler.HandleImHereError);
        }

        void MakeUncancellableRequest(string url, string body, Action<ServerErrorResponseDto> handleMatchPollingError)
        {
            // Clearing the handle first means a later CancelMatchmaking can no longer cancel the
            // earlier find or poll post.
            cachedPostHandle = null;
            MatchMakingStateMachine.TransitionTo(MatchmakingState.UNCANCELLABLE_STATE);
            Poster.PostWithoutRetries(url, body, handleMatchPollingError);
        }

        void MakeCancellableRequest(string url, string body, Action<ServerErrorResponseDto> errorHandler)
        {
            Logger.LogDebug("PVP", $"Using Matchmaking url: {url}");
            // Here the post is sent before the state change, the reverse of the order in
            // MakeUncancellableRequest.
            cachedPostHandle = Poster.PostWithoutRetries(url, body, errorHandler);
            MatchMakingStateMachine.TransitionTo(MatchmakingState.CANCELLABLE_STATE);
        }

        string BuildImHereRequestBody(string gameId)
        {
            var faction = GetFactionStringFromFactionType(PvpModel.PlayerSelectionData.Faction);
            var data = new Dictionary<string, string>
            {
                [PvPDataKey.GameId] = gameId,
                [PvPDataKey.FactionKey] = faction,
                [PvPDataKey.Mode] = PvpModel.Mode.ToString().ToLower()
            };

            return JsonWraps.Serialize(data);
        }

        /// <summary>
        /// Only cancels the pending post and forgets its handle; the state machine is not moved
        /// here.
        /// </summary>
        public void CancelMatchmaking()
        {
            if (cachedPostHandle != null)
            {
                cachedPostHandle.Cancel();
                cachedPostHandle = null;
            }
        }

        /// <summary>
        /// Example: a Plants player in Ranked mode gives sd = the base64 selection data, f = "P"
        /// and q = "ranked", since the enum name Ranked is lower-cased.
        /// </summary>
        string BuildRequestBody()
        {
            var bytes = SerializationPlatform.Serialize(PvpModel.PlayerSelectionData);
            var serializedData = Convert.ToBase64String(bytes);
            var faction = GetFactionStringFromFactionType(PvpModel.PlayerSelectionData.Faction);
            var data = new Dictionary<string, string>
            {
                [PvPDataKey.SelectionData] = serializedData,
                [PvPDataKey.FactionKey] = faction,
                [PvPDataKey.Mode] = PvpModel.Mode.ToString().ToLower()
            };

            Logger.LogDebug("PVP", $"Using PlayerSelectionData: {PvpModel.PlayerSelectionData}");
            Logger.LogDebug("PVP", $"Using Mode: {PvpModel.Mode}");

            return JsonWraps.Serialize(data);
        }

        /// <summary>
        /// Only Plants and Zombies map to a code; any other FactionType throws a plain Exception,
        /// which escapes to the caller of the request method.
        /// </summary>
        public static string GetFactionStringFromFactionType(FactionType faction)
        {
            switch (faction)
            {
                case FactionType.Plants:
                    return "P";
                case FactionType.Zombies:
                    return "Z";
            }

            throw new Exception();
        }
    }
}
