/*
 * Replays one play received from the server. Data is deserialized into a GameCommandDto, and the
 * service for the play's type is looked up. That service is subscribed to with success and failure
 * callbacks, then asked to process the play. Success reports a game state update, and a service
 * failure goes straight to the handler. Unparseable data is logged and reported as a parsing
 * failure.
 */
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlayExecutable : JsonExecutable, IExecutable
    {
        [Inject] public PvpPlaySerializationUtil PlaySerializer { private get; set; }

        [Inject] public ServiceFactory Services { private get; set; }

        [Inject] public GameStateUpdateHandler UpdateHandler { private get; set; }

        [Inject] public ServiceSubscription ServiceSubscription { private get; set; }

        [Inject] public ChannelLogger Logger { private get; set; }

        public Dictionary<string, object> Data { get; set; }

        public void Execute()
        {
            var command = ParseData();

            if (command != null)
            {
                SimulatePlay(command);
            }
            else
            {
                // A play that cannot be parsed is reported as ResponseParsingError.
                UpdateHandler.HandleFailure(ServiceFailure.ResponseParsingError);
            }
        }

        void SimulatePlay(GameCommandDto dto)
        {
            var service = Services.GetService(dto.Play.Type);
            // Subscribing before Process means a result raised while Process is still running
            // reaches the callbacks.
            ServiceSubscription.Subscribe(service, HandleServiceSuccess, HandleServiceFailure);
            service.Process(dto.Play);
        }

        GameCommandDto ParseData()
        {
            try
            {
                return PlaySerializer.Deserialize<GameCommandDto>(Data);
            }
            catch (Exception e)
            {
                Logger.LogError("PVP", $"Failed Parsing Play: \n{e}");
                return null;
            }
        }

        void HandleServiceFailure(ServiceFailure failure)
        {
            UpdateHandler.HandleFailure(failure);
        }

        void HandleServiceSuccess()
        {
            UpdateHandler.HandleGameStateUpdated();
        }
    }
}
