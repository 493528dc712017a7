/*
 * Connects the local player's superblock hand view to drag, tap and app-focus handling. OnRegister
 * registers the view under AllySuperblockHand, subscribes to signals and touch gestures, and
 * disables gestures; after that, the superblock play-phase start and end signals turn the view's
 * box collider on and off. A press stores its screen position. A pan start turns that position
 * into a world point so PressedCardViewHandler can pick the card, each pan step dispatches
 * CardDraggedSignal and moves the card, and a release dispatches CardInHandReleasedSignal.
 * CardInteractionActive is set while a real card is being dragged, so losing app focus mid-drag
 * dispatches the return signal for that card.
 */
namespace BravoNor.Game
{
    using Engine;

    using BravoNor.Application;
    using BravoNor.Core.Utilities;

    using TouchScript.Gestures.Simple;

    using UnityEngine;

    using strange.extensions.mediation.impl;

    public class LocalSuperblockHandViewMediator : Mediator
    {
        [Inject]
        public LocalSuperblockHandViewComponent ViewComponent
        {
            private get; 
            set;
        }

        [Inject]
        public PressedCardViewHandler PressedCardViewHandler
        {
            private get; 
            set;
        }

        [Inject]
        public CardDraggedSignal CardDraggedSignal
        {
            private get; 
            set;
        }

        [Inject]
        public CardInHandReleasedSignal CardInHandReleasedSignal
        {
            private get; 
            set;
        }

        [Inject]
        public DragModel DragModel
        {
            private get; 
            set;
        }

        [Inject]
        public StartCardDragSignal StartCardDragSignal
        {
            private get; 
            set;
        }

        [Inject]
        public NonEntityViewMapper NonEntityViewMapper
        {
            private get; 
            set;
        }

        [Inject]
        public EntityTappedSignal EntityTappedSignal
        {
            private get; 
            set;
        }

        [Inject]
        public ReturnCardToCurrentLocationSignal ReturnCardToHandSignal
        {
            private get; 
            set;
        }

        [Inject]
        public PlaySuperblockPhaseStartSignal PlaySuperblockPhaseStartSignal
        {
            private get; 
            set;
        }

        [Inject]
        public PlaySuperblockPhaseEndSignal PlaySuperblockPhaseEndSignal
        {
            private get; 
            set;
        }

        [Inject]
        public AppLostFocusSignal AppLostFocusSignal
        {
            private get; 
            set;
        }

        /// <summary>
        /// Every subscription made here is undone in OnRemove. Gestures are disabled last, so the
        /// collider stays off until PlaySuperblockPhaseStartSignal enables it.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
            NonEntityViewMapper.AddViewObject(NonEntityViewId.AllySuperblockHand, ViewComponent);
            ReturnCardToHandSignal.AddListener(HandleReturnToHand);
            PlaySuperblockPhaseStartSignal.AddListener(EnableGestures);
            PlaySuperblockPhaseEndSignal.AddListener(DisableGestures);
            StartCardDragSignal.AddListener(HandleStartCardDrag);
            ViewComponent.TapGesture.Tapped += TapGestureOnTapped;
            ViewComponent.PressGesture.Pressed += PressGestureOnPressed;
            ((SimplePanGesture)ViewComponent.PanGesture).PanStarted += PanGestureOnPanStarted;
            ((SimplePanGesture)ViewComponent.PanGesture).Panned += PanGestureOnPanned;
            ViewComponent.ReleaseGesture.Released += ReleaseGestureOnReleased;
            AppLostFocusSignal.AddListener(HandleAppLostFocus);
            DisableGestures();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            ReturnCardToHandSignal.RemoveListener(HandleReturnToHand);
            PlaySuperblockPhaseStartSignal.RemoveListener(EnableGestures);
            PlaySuperblockPhaseEndSignal.RemoveListener(DisableGestures);
            StartCardDragSignal.RemoveListener(HandleStartCardDrag);
            ViewComponent.TapGesture.Tapped -= TapGestureOnTapped;
            ViewComponent.PressGesture.Pressed -= PressGestureOnPressed;
            ((SimplePanGesture)ViewComponent.PanGesture).PanStarted -= PanGestureOnPanStarted;
            ((SimplePanGesture)ViewComponent.PanGesture).Panned -= PanGestureOnPanned;
            ViewComponent.ReleaseGesture.Released -= ReleaseGestureOnReleased;
            AppLostFocusSignal.RemoveListener(HandleAppLostFocus);
        }

        /// <summary>
        /// A dragged-card id of -1 is treated as no card, so the interaction flag is raised only
        /// for a real card.
        /// </summary>
        private void HandleStartCardDrag()
        {
            if (ViewComponent.GetDraggedCardId() != -1)
            {
                CardInteractionActive = true;
            }
        }

        /// <summary>
        /// First cancels the view's gestures. Then, only when a drag was flagged active, it
        /// dispatches the return signal for the card id held in DragModel; this mediator's own
        /// HandleReturnToHand listens to that signal and resets the drag state.
        /// </summary>
        private void HandleAppLostFocus()
        {
            ViewComponent.CancelGestures();

            if (CardInteractionActive)
            {
                ReturnCardToHandSignal.Dispatch(DragModel.CardEntityId);
            }
        }

        /// <summary>
        /// Clears the drag model, lays the hand's cards out again and drops the interaction flag.
        /// </summary>
        private void HandleReturnToHand(int cardId)
        {
            DragModel.ClearDragState();
            ViewComponent.RepositionCards();
            CardInteractionActive = false;
        }

        /// <summary>
        /// Gestures are gated by enabling or disabling the view's box collider; the gesture
        /// handlers stay subscribed either way.
        /// </summary>
        private void EnableGestures()
        {
            ViewComponent.BoxCollider.enabled = true;
        }

        private void DisableGestures()
        {
            ViewComponent.BoxCollider.enabled = false;
        }

        /// <summary>
        /// Screen position of the latest press. A pan start resolves the pressed card from where
        /// the touch began, not from where the pan was detected.
        /// </summary>
        private Vector3 FirstPressScreenPosition = Vector3.zero;
        /// <summary>
        /// True from a drag start on a real card until release or return to hand; only
        /// HandleAppLostFocus reads it.
        /// </summary>
        private bool CardInteractionActive = false;

        /// <summary>
        /// Converts the tap to world space and dispatches EntityTappedSignal only when a card lies
        /// under the tap and that card's entity id is not -1.
        /// </summary>
        private void TapGestureOnTapped(object sender, System.EventArgs args)
        {
            TouchScript.Gestures.Gesture gesture = ViewComponent.TapGesture;
            Vector3 worldPositionForEvent = ScreenToWorldPoint(gesture.ScreenPosition);
            CardView tappedCard = ViewComponent.GetCardTappedAt(worldPositionForEvent);
            if (tappedCard != null && tappedCard.GetCardEntityId() != -1)
            {
                EntityTappedSignal.Dispatch(new EntityGestureData()
                {
                    TappedEntityId = tappedCard.GetCardEntityId()
                });
            }
        }

        private void PressGestureOnPressed(object sender, System.EventArgs e)
        {
            FirstPressScreenPosition = ViewComponent.PressGesture.ScreenPosition;
        }

        /// <summary>
        /// The card is picked using the stored press position. DragModel.CardEntityId is read after
        /// HandleHandViewPressed, and the tooltip is shown and placed only when that id is not -1.
        /// </summary>
        private void PanGestureOnPanStarted(object sender, System.EventArgs eventArgs)
        {
            Vector3 pressScreenPosition = ScreenToWorldPoint(FirstPressScreenPosition);
            PressedCardViewHandler.HandleHandViewPressed(pressScreenPosition, ViewComponent.CardsInHand);

            if (DragModel.CardEntityId != -1)
            {
                ViewComponent.SelectedCardToolTip.Show(DragModel.CardEntityId);
                ViewComponent.SelectedCardToolTip.UpdatePositionFromCard(DragModel.DragPosition);
            }
        }

        /// <summary>
        /// Each pan step dispatches the new world position, then moves the dragged card to whatever
        /// DragModel.DragPosition holds and marks the card as out of the hand.
        /// </summary>
        private void PanGestureOnPanned(object sender, System.EventArgs eventArgs)
        {
            Vector3 moveScreenPosition = ScreenToWorldPoint(ViewComponent.PanGesture.ScreenPosition);
            CardDraggedSignal.Dispatch(moveScreenPosition);
            UpdateDraggedCardPosition();
            DragModel.InHand = false;
        }

        /// <summary>
        /// Dispatches the world release point for drop handling, hides the tooltip and clears the
        /// interaction flag.
        /// </summary>
        private void ReleaseGestureOnReleased(object sender, System.EventArgs args)
        {
            Vector3 releaseScreenPosition = ScreenToWorldPoint(ViewComponent.ReleaseGesture.ScreenPosition);
            CardInHandReleasedSignal.Dispatch(releaseScreenPosition);
            ViewComponent.SelectedCardToolTip.Hide();
            CardInteractionActive = false;
        }

        /// <summary>
        /// The Vector2 converts to a Vector3 with z set to 0, which is the depth
        /// Camera.ScreenToWorldPoint receives; the main camera is used.
        /// </summary>
        private Vector3 ScreenToWorldPoint(Vector2 screenPosition)
        {
            return Camera.main.ScreenToWorldPoint(screenPosition);
        }

        /// <summary>
        /// Does nothing when no hand card matches DragModel's card id. Otherwise it places the card
        /// at the drag position with z set to 0, restores the card's desired scale and moves the
        /// tooltip with it; for example, a drag position of (2, 1, -10) puts the card at (2, 1, 0).
        /// </summary>
        public void UpdateDraggedCardPosition()
        {
            CardView draggedCard = GetDraggedCard();
            if (draggedCard != null)
            {
                Vector3 position = DragModel.DragPosition;
                position.z = 0;
                draggedCard.GetGameObject().transform.position = position;
                draggedCard.GetGameObject().transform.localScale = draggedCard.GetDesiredScale();
                ViewComponent.SelectedCardToolTip.UpdatePositionFromCard(position);
            }
        }

        /// <summary>
        /// Linear search of the hand for DragModel's card id; it returns null when no card matches.
        /// </summary>
        public CardView GetDraggedCard()
        {
            int cardEntityId = DragModel.CardEntityId;
            CardView draggedView = null;
            foreach (CardView cardView in ViewComponent.CardsInHand)
            {
                if (cardView.GetCardEntityId() == cardEntityId)
                {
                    draggedView = cardView;
                    break;
                }
            }
            return draggedView;
        }
    }
}
