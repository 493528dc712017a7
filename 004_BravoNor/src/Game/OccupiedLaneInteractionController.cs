/*
 * Drives drag feedback for a lane that already holds the local player's cards. While active, it
 * shows both lane highlights, moves the existing cards away from the spot being hovered, and shows
 * a combat preview for a card played there. SetView, SetHighlightProvider and SetOverlayController
 * must all be called before Start, because Start and the hover handlers use all three, and the
 * hover helper gets the view and provider only through those setters. Stop and Cancel both
 * unsubscribe and hide the highlights and overlay. Stop then slides the cards to the back spot,
 * while Cancel halts their tweens where they are.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class OccupiedLaneInteractionController : LaneInteractionController
    {
        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        private LaneViewComponent View;
        private LaneCombatOverlayController CombatOverlayController;
        private LaneViewElementProvider ViewElementProvider;
        /// <summary>
        /// Tweens started here that have not yet completed; each removes itself on completion, and
        /// CancelRunningTweens empties the list.
        /// </summary>
        private readonly List<LTDescr> RunningTweens = new List<LTDescr>();
        /// <summary>
        /// Owned by this controller and wired to the same view and highlight provider in the
        /// setters.
        /// </summary>
        private readonly LaneHighlightHoverController HoverController = new LaneHighlightHoverController();

        public void SetView(LaneViewComponent view)
        {
            View = view;
            HoverController.View = View;
        }

        public void SetOverlayController(LaneCombatOverlayController controller)
        {
            CombatOverlayController = controller;
        }

        public void SetHighlightProvider(LaneViewElementProvider viewElementProvider)
        {
            ViewElementProvider = viewElementProvider;
            HoverController.ViewElementProvider = viewElementProvider;
        }

        public void Start()
        {
            View.HoverState.Reset();
            View.HoverState.ExitLane.AddListener(HandleExitLane);
            View.HoverState.EnterBackSpot.AddListener(HandleEnterBackSpot);
            View.HoverState.ExitBackSpot.AddListener(HandleExitBackSpot);
            View.HoverState.EnterFrontSpot.AddListener(HandleEnterFrontSpot);
            View.HoverState.ExitFrontSpot.AddListener(HandleExitFrontSpot);
            ViewElementProvider.GetBackHighlight().Show();
            ViewElementProvider.GetFrontHighlight().Show();
            HoverController.StartObservingBackSpot();
            HoverController.StartObservingFrontSpot();
            // Cards begin at the highlight midpoint, the same resting place they return to
            // whenever the pointer leaves the lane.
            AnimateCardsToMidpoint();
        }

        /// <summary>
        /// Leaving a spot only hides the preview; cards keep the position they moved to until
        /// another spot is entered or the lane is exited.
        /// </summary>
        private void HandleExitFrontSpot()
        {
            CombatOverlayController.Hide();
        }

        private void HandleExitBackSpot()
        {
            CombatOverlayController.Hide();
        }

        private void HandleExitLane()
        {
            AnimateCardsToMidpoint();
            CombatOverlayController.Hide();
        }

        private void HandleEnterBackSpot()
        {
            // Cards move to the spot opposite the one hovered: hovering the back puts them at the
            // front, and the preview shows the card being played at the back; the front-spot
            // handler mirrors this.
            AnimateCardsToPosition(LaneUIPosition.FrontSpot);
            CombatOverlayController.ShowCombatForPlayingCardAt(LaneUIPosition.BackSpot);
        }

        private void HandleEnterFrontSpot()
        {
            AnimateCardsToPosition(LaneUIPosition.BackSpot);
            CombatOverlayController.ShowCombatForPlayingCardAt(LaneUIPosition.FrontSpot);
        }

        private void AnimateCardsToPosition(LaneUIPosition index)
        {
            // Only the local player's cards in this lane are moved.
            var cards = ViewElementProvider.GetCardsInLane(GameModel.LocalPlayerId);
            foreach (var card in cards)
            {
                AnimateCardToPosition(card, index);
            }
        }

        private void AnimateCardsToMidpoint()
        {
            var cards = ViewElementProvider.GetCardsInLane(GameModel.LocalPlayerId);
            foreach (var card in cards)
            {
                Vector3 midpoint = ViewElementProvider.GetHighlightMidpoint();
                AnimateCardToPosition(card, midpoint);
            }
        }

        /// <summary>
        /// Unlike Cancel, Stop does not cancel running tweens; it starts new ones that move the
        /// cards to the back spot.
        /// </summary>
        public void Stop()
        {
            DeactivateHighlights();
            ReturnCardsToPreviousPositions();
            RemoveViewListeners();
            CombatOverlayController.Hide();
        }

        private void DeactivateHighlights()
        {
            ViewElementProvider.GetBackHighlight().Hide();
            ViewElementProvider.GetFrontHighlight().Hide();
            HoverController.StopObservingBackSpot();
            HoverController.StopObservingFrontSpot();
        }

        /// <summary>
        /// Cancel leaves the cards wherever their tweens were halted instead of animating them
        /// anywhere.
        /// </summary>
        public void Cancel()
        {
            DeactivateHighlights();
            CancelRunningTweens();
            RemoveViewListeners();
            CombatOverlayController.Hide();
        }

        public LaneUIPosition GetOrderAt(Vector2 position)
        {
            // The back highlight is tested first, so a position overlapping both highlights
            // resolves to BackSpot; a position over neither gives Invalid.
            LaneHighlight backHighlight = ViewElementProvider.GetBackHighlight();
            if(backHighlight.Overlaps(position))
            {
                return LaneUIPosition.BackSpot;
            }
            LaneHighlight frontHighlight = ViewElementProvider.GetFrontHighlight();
            if (frontHighlight.Overlaps(position))
            {
                return LaneUIPosition.FrontSpot;
            }
            return LaneUIPosition.Invalid;
        }

        private void AnimateCardToPosition(ViewObject card, LaneUIPosition index)
        {
            // The enum value is passed as its integer index to look up the local player's target
            // transform for that spot.
            Transform highlightTransform = ViewElementProvider.GetTargetTransform(GameModel.LocalPlayerId, (int)index);
            AnimateCardToPosition(card, highlightTransform.position);
        }

        private void AnimateCardToPosition(ViewObject card, Vector3 position)
        {
            GameObject gameObject = card.GetGameObject();
            // Each move lasts 0.25 on an ease-in-out sine curve; the tween passes itself as the
            // completion parameter so that HandleTweenComplete removes exactly this entry from
            // RunningTweens.
            LTDescr descr = TweenFactory.Move(gameObject, position, .25f);
            descr.tweenType = LeanTweenType.easeInOutSine;
            descr.onCompleteObject += HandleTweenComplete;
            descr.onCompleteParam = descr;
            RunningTweens.Add(descr);
        }

        private void HandleTweenComplete(object tween)
        {
            RunningTweens.Remove((LTDescr)tween);
        }

        public void CancelRunningTweens()
        {
            foreach (LTDescr tween in RunningTweens)
            {
                tween.cancel();
            }
            // The list is cleared after cancelling, so no halted tween stays tracked.
            RunningTweens.Clear();
        }

        private void ReturnCardsToPreviousPositions()
        {
            AnimateCardsToPosition(LaneUIPosition.BackSpot);
        }

        private void RemoveViewListeners()
        {
            // Removes each of the five handlers added in Start, so a later Start subscribes them
            // afresh instead of twice.
            View.HoverState.ExitLane.RemoveListener(HandleExitLane);
            View.HoverState.EnterBackSpot.RemoveListener(HandleEnterBackSpot);
            View.HoverState.ExitBackSpot.RemoveListener(HandleExitBackSpot);
            View.HoverState.EnterFrontSpot.RemoveListener(HandleEnterFrontSpot);
            View.HoverState.ExitFrontSpot.RemoveListener(HandleExitFrontSpot);
        }
    }
}
