/*
 * Asks the end-superblock service to process a keep-superblock play for the local player, and
 * keeps the command alive until the service replies. Retain holds the command across the
 * asynchronous reply. Either handler removes both callbacks and then releases the command. Success
 * announces a game-state update; failure sends the dragged card back to its current location.
 */
namespace BravoNor.Game
{
    using Engine;
    using Engine.Dtos;
    using BravoNor.Application;
    using BravoNor.Core.Services;
    using BravoNor.Core.Utilities;
    using BravoNor.Engine;

    public class KeepSuperblockCardCommand : HeroesCommand
    {
        [Inject]
        public EntityGestureData EntityGestureData { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EndSuperblockService EndSuperblockService { private get; set; }

        [Inject]
        public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }

        [Inject]
        public ReturnCardToCurrentLocationSignal ReturnCardToHandSignal { private get; set; }

        public override void Execute()
        {
            // Retain comes first so the command survives until one of the handlers calls Release.
            Retain();
            // Handlers are attached before Process, so a reply raised during Process still reaches
            // them.
            EndSuperblockService.OnSuccess += HandleEndTurnSuccess;
            EndSuperblockService.OnFailure += HandleEndTurnFailure;
            KeepSuperBlock();
        }

        private void KeepSuperBlock()
        {
            var play = Instances.Acquire<Play>(true);
            play.Type = PlayType.KeepSuperBlock;
            play.PlayerId = GameModel.LocalPlayerId;
            EndSuperblockService.Process(play);
            // The pooled Play goes back to the pool as soon as Process returns.
            Instances.Return(play);
        }

        private void HandleEndTurnFailure(ServiceFailure serviceFailure)
        {
            RemoveEndTurnServiceHandlers();
            // The gesture's source entity is the card that was dropped, so failure returns it to
            // where it came from.
            ReturnCardToHandSignal.Dispatch(EntityGestureData.SourceEntity);
            Release();
        }

        private void HandleEndTurnSuccess()
        {
            RemoveEndTurnServiceHandlers();

            GameStateUpdatedSignal.Dispatch();
            Release();
        }

        /// <summary>
        /// Both handlers are removed together, so a later reply from the service cannot reach this
        /// released command.
        /// </summary>
        private void RemoveEndTurnServiceHandlers()
        {
            EndSuperblockService.OnSuccess -= HandleEndTurnSuccess;
            EndSuperblockService.OnFailure -= HandleEndTurnFailure;
        }
    }
}
