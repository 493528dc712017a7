/*
 * Sends one mulligan play for the local player and waits for the service's answer. Execute retains
 * the command, subscribes to the service's success and failure events and submits a Mulligan play
 * carrying the injected card id. Whichever event arrives unsubscribes both handlers and releases
 * the command. Only success dispatches GameStateUpdatedSignal.
 */
using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using strange.extensions.command.impl;

namespace BravoNor.Game
{
    public class MulliganCardCommand : HeroesCommand
    {
        [Inject]
        public int CardId { private get; set; }

        [Inject]
        public MulliganService MulliganService { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        public override void Execute()
        {
            // Keeps the command alive past Execute until the service answers; each handler calls
            // Release.
            Retain();

            MulliganService.OnSuccess += HandleServiceSuccess;
            MulliganService.OnFailure += HandleServiceFailure;

            MulliganCard();
        }

        private void MulliganCard()
        {
            var play = new Play
            {
                Type = PlayType.Mulligan,
                CardId = CardId,
                PlayerId = GameModel.LocalPlayerId
            };
            MulliganService.Process(play);
        }

        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            RemoveServiceHandlers();
            Release();
        }

        private void HandleServiceSuccess()
        {
            RemoveServiceHandlers();

            GameStateUpdatedSignal.Dispatch();

            Release();
        }

        /// <summary>
        /// Both handlers are removed on either outcome before Release, so a later service event
        /// does not reach this finished command.
        /// </summary>
        private void RemoveServiceHandlers()
        {
            MulliganService.OnSuccess -= HandleServiceSuccess;
            MulliganService.OnFailure -= HandleServiceFailure;
        }
    }
}
