/*
 * Handles the server's match-found reply. It reads three values from Data: the opponent's
 * selection data, the game id and the opponent rank. It then either reports a matchmaking error or
 * stores the values in PvpModel and tells the state handler a match was made. The selection data
 * arrives as a base64 string, which is decoded and then deserialized through the injected
 * serializer. A failure in that step is logged and treated the same as absent data.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class MatchReadyResponseExecutable : JsonExecutable, IExecutable
    {
        /// <summary>
        /// The same key as PvPDataKey.SelectionData, which matchmaking requests use for the local
        /// player's own selection data.
        /// </summary>
        public const string OPPONENT_SELECTION_DATA_KEY = "sd";

        [Inject]
        public PvpModel PvpModel { private get; set; }
        
        [Inject]
        public MatchmakingStateUpdateHandler StateUpdateHandler { private get; set; }

        [Inject]
        public ISerializationPlatform Serializer { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }
        
        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var valueProvider = new JsonValueProvider(Data);
            var selectionData = GetPlayerSelectionData(valueProvider);
            // The literals gi and or are the values of PvPDataKey.GameId and
            // PvPDataKey.OpponentRank, so they must stay in step with those constants.
            var id = valueProvider.GetValue<string>("gi");
            var opponentRank = valueProvider.GetValue<int>("or");

            // Either check yields the same MatchmakingError and returns before PvpModel is
            // touched, so a bad reply leaves the previous opponent data in place.
            if (IsInvalidTicket(id))
            {
                StateUpdateHandler.HandleError(new GameError(GameErrorCode.MatchmakingError));
                return;
            }

            if (IsInvalidPlayerSelectionData(selectionData))
            {
                StateUpdateHandler.HandleError(new GameError(GameErrorCode.MatchmakingError));
                return;
            }

            HandleValidData(selectionData, id, opponentRank);
        }

        private static bool IsInvalidPlayerSelectionData(PlayerSelectionData opponentSelectionData)
        {
            return opponentSelectionData == null;
        }

        private static bool IsInvalidTicket(string ticket)
        {
            return string.IsNullOrEmpty(ticket);
        }

        /// <summary>
        /// The game id is stored as MatchmakingTicket, which PvpGameMessageFactory later sends
        /// under the gi key in every game request; all three fields are written before
        /// HandleMatchMade runs.
        /// </summary>
        private void HandleValidData(PlayerSelectionData opponentSelectionData, string ticket, int opponentRank)
        {
            PvpModel.OpponentSelectionData = opponentSelectionData;
            PvpModel.OpponentRank = opponentRank;
            PvpModel.MatchmakingTicket = ticket;
            StateUpdateHandler.HandleMatchMade();
        }

        private PlayerSelectionData GetPlayerSelectionData(JsonValueProvider valueProvider)
        {
            var serializedPlayerSelectionData = valueProvider.GetValue<string>(OPPONENT_SELECTION_DATA_KEY);
            if (!string.IsNullOrEmpty(serializedPlayerSelectionData))
            {
                return DeserializePlayerSelectionData(serializedPlayerSelectionData);
            }

            return null;
        }

        /// <summary>
        /// Bad base64 (a FormatException) or a serializer error is caught, logged on the PVP
        /// channel and turned into null, which Execute then reports as a matchmaking error.
        /// </summary>
        private PlayerSelectionData DeserializePlayerSelectionData(string serializedPlayerSelectionData)
        {
            try
            {
                var bytes = Convert.FromBase64String(serializedPlayerSelectionData);
                var playerSelectionData = new PlayerSelectionData();
                Serializer.Deserialize(bytes, playerSelectionData);
                return playerSelectionData;
            }
            catch (Exception e)
            {
                Logger.LogError("PVP", $"Error deserializing opponent selection data: {e}");
                return null;
            }
        }
    }
}
