/*
 * Sends a superblock play for the dragged card to the targeted lane through
 * PlaySuperblockCardService and reacts to the result. Execute retains the command and subscribes
 * both handlers before Process, builds the Play through PlayBuilder and hands it back right after
 * Process returns. On failure the card is returned to its location and an error sound is
 * requested; on success the game-state signal fires. Both paths unsubscribe and release.
 */
using UnityEngine;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class PlaySuperblockCardCommand : HeroesCommand
    {
        [Inject] public EntityGestureData EntityGestureData { private get; set; }
        [Inject] public PlaySuperblockCardService PlaySuperblockCardService { private get; set; }
        [Inject] public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }
        [Inject] public ReturnCardToCurrentLocationSignal ReturnCardToHandSignal { private get; set; }
        [Inject] public PlayCardErrorSoundSignal PlayCardErrorSoundSignal { private get; set; }
        [Inject] public PlayBuilder PlayBuilder { get; set; }
        [Inject] public GameModel GameModel { private get; set; }

        public override void Execute()
        {
            Retain();
            PlaySuperblockCardService.OnSuccess += HandleServiceSuccess;
            PlaySuperblockCardService.OnFailure += HandleServiceFailure;

            var play = BuildPlay();
            PlaySuperblockCardService.Process(play);

            PlayBuilder.ReturnToSender(play);
        }

        private Play BuildPlay()
        {
            int cardId = EntityGestureData.SourceEntity;
            int localPlayerId = GameModel.LocalPlayerId;
            int targetLaneId = EntityGestureData.TargetEntity;

            // The gesture target is passed as the lane id; PlayBuilder fills in the rest, and Type
            // is then overwritten to mark a superblock play.
            var play = PlayBuilder.BuildFromParameters(cardId, localPlayerId, targetLaneId);
            play.Type = PlayType.PlaySuperBlock;

            return play;
        }

        /// <summary>
        /// Unlike PlayCardCommand, no failed-play signal is dispatched here, only the return and
        /// the error sound.
        /// </summary>
        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            RemovePlayCardServiceHandlers();
            ReturnCardToHandSignal.Dispatch(EntityGestureData.SourceEntity);
            PlayCardErrorSoundSignal.Dispatch(EntityGestureData.SourceEntity);
            Release();
        }

        private void HandleServiceSuccess()
        {
            RemovePlayCardServiceHandlers();
            GameStateUpdatedSignal.Dispatch();
            Release();
        }

        private void RemovePlayCardServiceHandlers()
        {
            PlaySuperblockCardService.OnSuccess -= HandleServiceSuccess;
            PlaySuperblockCardService.OnFailure -= HandleServiceFailure;
        }
    }
}
