/*
 * Ends the local player's turn on demand by announcing it locally, then sending a force end turn
 * play to the service and waiting for its answer. The command retains itself until the service
 * reports back. On success it signals that game state changed, and on failure it logs the error;
 * both paths release it.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class ForceEndTurnSignal: Signal { }

    public class ForceEndTurnCommand: HeroesCommand
    {
        [Inject]
        public ForceEndTurnService ForceEndTurnService { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        [Inject]
        public TurnForcedToEndSignal TurnForcedToEndSignal { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        public override void Execute()
        {
            // Retain keeps the command alive across the asynchronous service reply; each callback
            // below calls Release.
            Retain();
            TurnForcedToEndSignal.Dispatch();
            SendForceEndTurnToService();
        }

        private void SendForceEndTurnToService()
        {
            // Subscribing first means the handlers are in place before the request is sent.
            SubscribeToService();
            ForceEndTurn();
        }

        private void SubscribeToService()
        {
            new ServiceSubscription().Subscribe(ForceEndTurnService, HandleServiceSuccess, HandleServiceFailure);
        }

        private void ForceEndTurn()
        {
            var play = Instances.Acquire<Play>(true);
            play.Type = PlayType.ForceEndTurn;
            play.PlayerId = GameModel.LocalPlayerId;
            ForceEndTurnService.Process(play);
            // The pooled play is returned as soon as Process returns.
            Instances.Return(play);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            Logger.LogError("GAME", "ForceEndTurn failure: " + serviceFailure);
            Release();
        }

        private void HandleServiceSuccess()
        {
            GameStateUpdatedSignal.Dispatch();
            Release();
        }
    }

}
