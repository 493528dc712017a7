/*
 * Begins a card drag. It plays the touch-down sound, stores the injected card entity id and drag
 * position in the shared DragModel, and then dispatches StartCardDragSignal. The model is written
 * before the signal, so listeners read the new drag state.
 */
using BravoNor.Core.Utilities;
using UnityEngine;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class StartCardDragCommand : HeroesCommand
    {
        [Inject]
        public DragModel DragModel { private get; set; }

        [Inject]
        public int CardEntityId { private get; set; }

        [Inject]
        public Vector3 DragPosition { private get; set; }

        [Inject]
        public StartCardDragSignal StartCardDragSignal { private get; set; }

        [Inject]
        public GenericSoundSignal SoundSignal { private get; set; }

        public override void Execute()
        {
            SoundSignal.Dispatch(GenericSoundData.GetInstance(SoundEvent.PLAY_UI_GAME_CARD_TOUCHDOWN));
            DragModel.CardEntityId = CardEntityId;
            DragModel.DragPosition = DragPosition;
            StartCardDragSignal.Dispatch();
        }
    }
}
