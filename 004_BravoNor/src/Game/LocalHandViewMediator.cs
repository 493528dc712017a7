/*
 * Connects the local hand view's gestures to the card drag flow. A press records its screen
 * position, and a long press or pan start passes that position, in world space, to
 * PressedCardViewHandler. When StartCardDragSignal fires with a dragged card,
 * CardInteractionActive is set. From then on, pans dispatch CardDraggedSignal and feed over-hand
 * or over-playfield events to the state machine, and a release ends the drag. Losing focus or
 * pausing cancels gestures and, during a drag, returns the card through
 * ReturnCardToCurrentLocationSignal, which clears the drag state and repositions the hand.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;
using Assets.Scripts.Utilities;
using BravoNor.Application;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	public class LocalHandViewMediator : Mediator
	{
		/// <summary>
		/// This is true from a drag start until release or return to hand. While it is set, press,
		/// long press, pan start and tap are ignored.
		/// </summary>
		private bool CardInteractionActive;
		private Vector3 FirstPressScreenPosition = Vector3.zero;

		private readonly CardInHandStateMachine StateMachine = new CardInHandStateMachine();

		[Inject]
		public LocalHandViewComponent View { private get; set; }

		[Inject]
		public PressedCardViewHandler PressedCardViewHandler { private get; set; }

		[Inject]
		public DragModel DragModel { private get; set; }

		[Inject]
		public HandController HandController { private get; set; }

		[Inject]
		public NonEntityViewMapper NonEntityViewMapper { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public StartCardDragSignal StartCardDragSignal { private get; set; }

		[Inject]
		public EntityTappedSignal EntityTappedSignal { private get; set; }

		[Inject]
		public CardDraggedSignal CardDraggedSignal { private get; set; }

		[Inject]
		public CardInHandReleasedSignal CardInHandReleasedSignal { private get; set; }

		[Inject]
		public ReturnCardToCurrentLocationSignal ReturnCardToHandSignal { private get; set; }

		[Inject]
		public AppLostFocusSignal AppLostFocusSignal { private get; set; }

		[Inject]
		public AppPauseStatusChangedSignal AppPausedSignal { private get; set; }

		public override void OnRegister()
		{
			base.OnRegister();

			AppLostFocusSignal.AddListener(HandleAppLostFocus);
			AppPausedSignal.AddListener(HandleAppPaused);

			NonEntityViewMapper.AddViewObject(View.ViewId, View);
			HandController.SetView(View);
            // The state machine is initialized before any gesture or drag signal handler is
            // attached.
            StateMachine.Initialize(HandController);

			StartCardDragSignal.AddListener(HandleStartCardDrag);
			ReturnCardToHandSignal.AddListener(HandleReturnCardToHand);

			View.PressGesture.Pressed += PressGestureOnPressed;
			View.LongPressGesture.LongPressed += LongPressGestureOnLongPressed;
			View.PanGesture.PanStarted += PanGestureOnPanStarted;
			View.PanGesture.Panned += PanGestureOnPanned;
			View.TapGesture.Tapped += TapGestureOnTapped;
			View.ReleaseGesture.Released += ReleaseGestureOnReleased;
		}

		public override void OnRemove()
		{
			base.OnRemove();

			AppLostFocusSignal.RemoveListener(HandleAppLostFocus);
			AppPausedSignal.RemoveListener(HandleAppPaused);

			StartCardDragSignal.RemoveListener(HandleStartCardDrag);
			ReturnCardToHandSignal.RemoveListener(HandleReturnCardToHand);

			// These removals mirror OnRegister, so a removed mediator receives no further gesture
			// or signal calls.
			View.PressGesture.Pressed -= PressGestureOnPressed;
			View.LongPressGesture.LongPressed -= LongPressGestureOnLongPressed;
			View.PanGesture.PanStarted -= PanGestureOnPanStarted;
			View.PanGesture.Panned -= PanGestureOnPanned;
			View.TapGesture.Tapped -= TapGestureOnTapped;
			View.ReleaseGesture.Released -= ReleaseGestureOnReleased;
		}

		private void HandleMessageBoxDismissed()
		{
			ScreenLoader.PopScreen();
		}

		private void PressGestureOnPressed(object sender, EventArgs e)
		{
			if (!CardInteractionActive)
			{
				// Only a press outside a drag is stored. Long press and pan start use this
				// position rather than their own, so the card under the finger at touch-down is
				// the one picked.
				FirstPressScreenPosition = View.PressGesture.ScreenPosition;
			}
		}

		private void LongPressGestureOnLongPressed(object sender, EventArgs args)
		{
			if (!CardInteractionActive)
			{
				var worldPosition = VectorUtils.ScreenToWorldPoint(FirstPressScreenPosition);
				PressedCardViewHandler.HandleHandViewPressed(worldPosition, View.CardsInHand);
			}
		}

        private void PanGestureOnPanStarted(object sender, EventArgs eventArgs)
		{
			if (!CardInteractionActive)
			{
				// This is handled the same way as a long press, so moving the finger selects the
				// card without waiting for the long press.
				var worldPosition = VectorUtils.ScreenToWorldPoint(FirstPressScreenPosition);
				PressedCardViewHandler.HandleHandViewPressed(worldPosition, View.CardsInHand);
			}
        }

		/// <summary>
		/// Pan updates are forwarded only while a drag is active.
		/// </summary>
		private void PanGestureOnPanned(object sender, EventArgs eventArgs)
        {
			if (!CardInteractionActive)
			{
				return;
			}

			var position = VectorUtils.ScreenToWorldPoint(View.PanGesture.ScreenPosition);

            // DragCollisionOffset is added to the finger position, and the same offset is added on
            // release.
            CardDraggedSignal.Dispatch(position + View.DragCollisionOffset);

            // This reads the position stored in DragModel, not the one just dispatched.
            DragModel.InHand = View.ShouldDragCardFromHand(DragModel.CardEntityId, DragModel.DragPosition);

            StateMachine.Event(DragModel.InHand ? CardInHandStateMachine.DragEvent.OnDragOverHand : CardInHandStateMachine.DragEvent.OnDragOverPlayfield);
        }

		private void TapGestureOnTapped(object sender, EventArgs args)
		{
			if (!CardInteractionActive)
			{
				var worldPosition = VectorUtils.ScreenToWorldPoint(View.TapGesture.ScreenPosition);

				CardView cardView = View.GetCardTappedAt(worldPosition);

				// A card id of -1 marks a card without an entity, and such a card is not reported
				// as tapped.
				if (cardView != null && cardView.GetCardEntityId() != -1)
				{
                    EntityTappedSignal.Dispatch(new EntityGestureData
                    {
                        TappedEntityId = cardView.GetCardEntityId()
                    });
				}
			}
		}

		private void ReleaseGestureOnReleased(object sender, EventArgs args)
		{
			if (CardInteractionActive)
			{
				// The flag is cleared before dispatching, so listeners already see the drag as
				// finished.
				CardInteractionActive = false;

				var position = VectorUtils.ScreenToWorldPoint(View.ReleaseGesture.ScreenPosition);

				CardInHandReleasedSignal.Dispatch(position + View.DragCollisionOffset);

                StateMachine.Event(CardInHandStateMachine.DragEvent.OnDragReleased);
			}
		}

		private void HandleStartCardDrag()
		{
			// The signal can arrive with no dragged card. Only a real card id starts the drag, and
			// the drag starts counted as in the hand.
			if (View.GetDraggedCardId() != -1)
			{
				DragModel.InHand = true;
				CardInteractionActive = true;

				StateMachine.Event(CardInHandStateMachine.DragEvent.OnDragStarted);
			}
		}

        private void HandleReturnCardToHand(int cardId)
        {
            // This clears the flag and the drag model, so it is also the cancel path used by
            // CancelInteraction.
            CardInteractionActive = false;

            SetCardNotOverActiveTarget(cardId);

            DragModel.ClearDragState();
            View.RepositionCards();
        }

        private void SetCardNotOverActiveTarget(int cardId)
        {
            CardView cardView = View.FindCardInHand(cardId);

            if (cardView != null)
            {
                cardView.SetIsOverActiveTarget(false);
            }
        }

		private void HandleAppPaused(bool isPaused)
		{
			// Resuming from a pause does nothing.
			if (isPaused)
			{
				CancelInteraction();
			}
		}

		private void HandleAppLostFocus()
		{
			CancelInteraction();
		}

		private void CancelInteraction()
		{
			// Gestures are cancelled in every case. The card is returned only if a drag was
			// active, using the id held in DragModel.
			View.CancelGestures();

			if (CardInteractionActive)
			{
				ReturnCardToHandSignal.Dispatch(DragModel.CardEntityId);
			}
		}
	}
}
