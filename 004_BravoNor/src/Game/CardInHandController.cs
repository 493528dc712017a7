/*
 * Injected controller that keeps the local hand view, the shared drag model and the selection
 * signals in step while a card is dragged. The drag model supplies the card id and drag position.
 * The controller writes selections back into it, updates the view's selection, tooltip and layout,
 * and plays UI sounds. SetView has to be called before any other method, since View is used
 * without a null check.
 */
using UnityEngine;
using TMPro;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class CardInHandController : HandController
    {
        [Inject]
        public CardInHandSelectionChangedSignal SelectedCardChangedSignal { private get; set; }

        [Inject]
        public GameInputStateHolder GameInputStateHolder { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }
        
        [Inject]
        public GenericSoundSignal SoundSignal { private get; set; }

        LocalHandViewComponent View;

        public void SetView(LocalHandViewComponent view)
        {
            View = view;
        }

        public void SetSelectedCardFromDragPosition()
        {
            int selectedId = DragModel.CardEntityId;
            SetSelectedCard(selectedId);
            View.SetSelectionToolTipCard(selectedId);
            View.RepositionCards();
        }

        public void UpdateSelectedCardFromDragPosition()
        {
            // Pan selection is skipped entirely when the view does not allow it, leaving the
            // current selection as it is.
            if (!View.AllowPanSelection)
            {
                return;
            }

            // The selection changes only when the card nearest the drag point differs from the one
            // the view reports as dragged, so moving within one card plays no rollover sound.
            int oldCard = View.GetDraggedCardId();
            int newSelection = View.GetCardIdClosestToDragPosition(DragModel.DragPosition);
            if (newSelection != oldCard)
            {
                SetSelectedCard(newSelection);
                SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_Rollover"));
                View.SetSelectionToolTipCard(newSelection);
                View.RepositionCards();
            }
        }

        public void UpdateDraggedCardPosition()
        {
            CardView draggedCard = View.GetDraggedCard();
            if (draggedCard != null)
            {
                // The collision offset is removed and z is zeroed before DragOffset is added, so
                // the card's final z comes only from DragOffset.
                Vector3 dragPos = (DragModel.DragPosition - View.DragCollisionOffset);
                dragPos.z = 0;
                dragPos += View.DragOffset;
                draggedCard.GetGameObject().transform.position = dragPos;
                draggedCard.GetGameObject().transform.localScale = draggedCard.GetDesiredScale();
                View.SelectedCardToolTip.UpdatePositionFromCard(dragPos);
            }
        }

        public void DragCardOutOfHand()
        {
            CardView draggedCard = View.GetDraggedCard();
            View.RepositionCards();
            // The layout is refreshed first, then any running animation on the dragged card is
            // cancelled so it does not fight the drag position.
            View.CancelRunningCardAnimationForCard(draggedCard);
            SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_BeginDrag"));
        }

        public void StopDraggingCard()
        {
            // Passes -1 to the view directly instead of going through SetSelectedCard, so
            // DragModel.CardEntityId keeps its value and no selection signal or click sound is
            // sent.
            View.RepositionCards();
            View.SetSelectionToolTipCard(-1);
            View.SetSelectedCard(-1);
            SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_TouchUp"));
            SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_EndDrag"));
        }

        public void DragCardBackIntoHand()
        {
            int id = DragModel.CardEntityId;
            SetSelectedCard(id);
            View.SetSelectionToolTipCard(id);
            View.RepositionCards();
        }

        /// <summary>
        /// Shared path for selection changes: the drag model is written first, then the view, then
        /// listeners are told with the current input state.
        /// </summary>
        void SetSelectedCard(int cardId)
        {
            DragModel.CardEntityId = cardId;
            View.SetSelectedCard(cardId);
            SelectedCardChangedSignal.Dispatch(GameInputStateHolder.GameInputState);
            SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_Click"));
        }
    }
}
