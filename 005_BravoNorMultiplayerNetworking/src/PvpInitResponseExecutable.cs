/*
 * Applies the server's game-init reply once both base64 fields are present. First the entity model
 * is deserialized into the shared EntityModel, and every entity gets the instance manager. Next
 * the local and opponent entity ids are looked up from the player ids in PvpModel. Then the random
 * generator is restored from a seed and call count. Only after all of these succeed is the game
 * reported initialized and message polling started. A missing field or any exception on the way is
 * reported the same way: a MessagePollFailure error with an InitGameFailed server DTO.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpInitResponseExecutable : JsonExecutable, IExecutable
    {
        [Inject] public GameStateUpdateHandler GameStateUpdateHandler { private get; set; }
        [Inject] public MtRandom Rng { private get; set; }
        [Inject] public ISerializationPlatform SerializationPlatform { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public PvpModel PvpModel { private get; set; }
        [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public PvpMessagePoller MessagePoller { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var initResponse = CreateResponseData();

            if (initResponse.IsValid())
            {
                InitializeGame(initResponse);
            }
            else
            {
                var gameError = new GameError(GameErrorCode.MessagePollFailure);
                var serverDto = BuildServerErrorDto();
                GameStateUpdateHandler.HandleGameInitializationError(gameError, serverDto);
            }
        }

        static ServerErrorResponseDto BuildServerErrorDto()
        {
            return new ServerErrorResponseDto
            {
                ErrorDetail = "Recieved data but could not initialize.",
                ErrorCode = ServerErrorResponseDto.ErrorCodes.InitGameFailed
            };
        }

        GameInitResponse CreateResponseData()
        {
            var response = new GameInitResponse();
            response.SetData(Data);
            return response;
        }

        void InitializeGame(GameInitResponse response)
        {
            try
            {
                // An exception partway leaves whatever was already applied, for example a loaded
                // EntityModel with the Rng not yet restored; only the error is reported.
                SetEntityModel(response);
                SetRngSeedData(response);
                GameStateUpdateHandler.HandleGameInitialized();
                // The game has begun: from now on the opponent's plays are polled for.
                MessagePoller.PollForMessages();
            }
            catch (Exception)
            {
                var gameError = new GameError(GameErrorCode.MessagePollFailure);
                var serverDto = BuildServerErrorDto();
                GameStateUpdateHandler.HandleGameInitializationError(gameError, serverDto);
            }
        }

        void SetEntityModel(GameInitResponse response)
        {
            var entityModelBytes = Convert.FromBase64String(response.SerializedEntityModel);
            SerializationPlatform.Deserialize(entityModelBytes, EntityModel);
            SetInstanceManagerOnAllTheEntities();
            SetGameModelData();
        }

        void SetRngSeedData(GameInitResponse response)
        {
            var rngBytes = Convert.FromBase64String(response.SerializedRngSeedData);
            var rngSeedData = SerializationPlatform.Deserialize(rngBytes, new RngSeedData());
            Rng.SetFromSeedAndCallCount(rngSeedData.Seed, rngSeedData.Calls);
        }

        void SetInstanceManagerOnAllTheEntities()
        {
            foreach (var entity in EntityModel.GetAllEntities())
                entity.SetInstanceManager(Instances);
        }

        void SetGameModelData()
        {
            // OpponentSelectionData is stored by MatchReadyResponseExecutable; if it or
            // PlayerSelectionData is null here, the exception is caught in InitializeGame and
            // reported as an init error.
            var playerStringId = PvpModel.PlayerSelectionData.PlayerId;
            var opponentStringId = PvpModel.OpponentSelectionData.PlayerId;
            GameModel.LocalPlayerId = PlayerEntityFinder.FindPlayerEntityIdByStringId(playerStringId);
            GameModel.OpponentPlayerId = PlayerEntityFinder.FindPlayerEntityIdByStringId(opponentStringId);
        }
    }
}
