/*
 * Sends a play-card request built from the current drag gesture to PlayCardService and reacts to
 * its result. Execute marks the gesture handled, retains the command and subscribes both result
 * handlers before calling Process, so a result raised during Process is still caught. Either
 * handler unsubscribes both and releases the command. On failure the card id goes to the return,
 * failed-play and error-sound signals; on success the game-state signal fires.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class PlayCardCommand : HeroesCommand
    {
        [Inject] public EntityGestureData EntityGestureData { private get; set; }
        [Inject] public PlayCardService PlayCardService { private get; set; }
        [Inject] public GameStateUpdatedSignal GameStateUpdatedSignal { private get; set; }
        [Inject] public ReturnCardToCurrentLocationSignal ReturnCardToHandSignal { private get; set; }
        [Inject] public FailedToPlayCardSignal FailedToPlayCardSignal { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public PlayCardErrorSoundSignal PlayCardErrorSoundSignal { private get; set; }
        [Inject] public GameModel GameModel { private get; set; }

        public override void Execute()
        {
            // A target of -1 means the gesture ended on nothing: Handled stays unset and no play
            // is sent.
            if (EntityGestureData.TargetEntity == -1)
            { return; }

            EntityGestureData.Handled = true;

            Retain();
            PlayCardService.OnSuccess += HandleServiceSuccess;
            PlayCardService.OnFailure += HandleServiceFailure;

            PlayCard();
        }

        private void PlayCard()
        {
            // The pooled Play goes back to the pool right after Process returns, so the service
            // has to finish reading it within that call.
            var play = Instances.Acquire<Play>(true);
            play.Type = PlayType.PlayCard;
            play.CardId = EntityGestureData.SourceEntity;
            play.PlayerId = GameModel.LocalPlayerId;
            play.Targets.Add(EntityGestureData.TargetEntity);
            play.OrderInTargetLocation = EntityGestureData.OrderInTargetLocation;

            PlayCardService.Process(play);

            Instances.Return(play);
        }
        private void HandleServiceFailure(ServiceFailure serviceFailure)
        {
            int handCardId = EntityGestureData.SourceEntity;

            // Unsubscribing first means a later result from the shared service reaches no stale
            // handler of this command.
            RemovePlayCardServiceHandlers();
            ReturnCardToHandSignal.Dispatch(handCardId);
            FailedToPlayCardSignal.Dispatch(handCardId);
            PlayCardErrorSoundSignal.Dispatch(handCardId);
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
            PlayCardService.OnSuccess -= HandleServiceSuccess;
            PlayCardService.OnFailure -= HandleServiceFailure;
        }
    }
}
