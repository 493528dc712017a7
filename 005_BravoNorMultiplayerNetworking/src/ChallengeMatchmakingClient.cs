/*
 * Sends a request that challenges another player. The current player selection data is serialized,
 * Base64-encoded and packed with the opponent id into a JSON body, which is posted once to the
 * create-challenge URL. Before the post, the shared matchmaking state machine moves to its
 * "uncancellable" state, and a failed post goes to the state update handler's challenge error
 * method.
 */
using System;
using System.Collections.Generic;
using BravoNor.Core.Serialization;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Multiplayer.Networking
{
    public class ChallengeMatchmakingClient : IChallengeMatchmakingClient
    {
        [Inject]
        public PvpDataPoster Poster { private get; set; }

        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public BasicStateMachine<Cancelable> MatchMakingStateMachine { get; set; }

        public void CreateChallengeAsync(string otherPlayerId)
        {
            var body = BuildRequestBody(otherPlayerId);
            var url = MultiplayerConfig.GetUrl(MpCompleteUrl.CreateChallenge);
            MakeUncancellableRequest(url, body, StateUpdateHandler.HandleCreateChallengeError);
        }

        private void MakeUncancellableRequest(string url, string body, Action<ServerErrorResponseDto> handleCreateMatchError)
        {
            // The state machine must already hold an "uncancellable" entry, or TransitionTo throws
            // and the post is not sent.
            MatchMakingStateMachine.TransitionTo("uncancellable");
            Poster.PostWithoutRetries(url, body, handleCreateMatchError);
        }

        private string BuildRequestBody(string otherPlayerId)
        {
            // The serializer produces bytes, so they are Base64-encoded to travel as a string
            // value inside the JSON body.
            var b64Version = Convert.ToBase64String(SerializationPlatform.Serialize(PvpModel.PlayerSelectionData));
            var requestData = new Dictionary<string, string>
            {
                { "sd", b64Version },
                { "o", otherPlayerId }
            };
            Logger.LogDebug("PVP", "Using PlayerSelectionData: " + PvpModel.PlayerSelectionData);
            Logger.LogDebug("PVP", "Using OtherPlayerId: " + otherPlayerId);
            return JsonWraps.Serialize(requestData);
        }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public ISerializationPlatform SerializationPlatform { get; set; }

        [Inject]
        public MultiplayerUrlFactory MultiplayerConfig { get; set; }

        [Inject]
        public PvpModel PvpModel { private get; set; }

        [Inject]
        public JsonWrapper JsonWraps { private get; set; }
    }
}
