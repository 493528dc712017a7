/*
 * Handles pointer interaction with a lane that has no occupant by showing the back highlight and a
 * combat preview. The three setters must supply the view, overlay controller and highlight
 * provider before Start. Start subscribes to the view's hover events and starts the hover
 * controller observing the back spot. Stop and Cancel undo that: they unsubscribe, hide the
 * overlay and the highlight, and stop observing.
 */
using BravoNor.Core.Data;
using UnityEngine;

namespace BravoNor.Game
{
    public class VacantLaneInteractionController : LaneInteractionController
    {
        private LaneViewComponent View;
        private LaneCombatOverlayController CombatOverlayController;
        private LaneViewElementProvider ViewElementProvider;
        /// <summary>
        /// The hover controller is created along with this object, and SetView and
        /// SetHighlightProvider pass it the same view and provider.
        /// </summary>
        private readonly LaneHighlightHoverController HoverController = new LaneHighlightHoverController();

        public VacantLaneInteractionController()
        {
        }

        public void SetView(LaneViewComponent view)
        {
            View = view;
            HoverController.View = view;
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
            View.HoverState.EnterBackSpot.AddListener(HandleEnterBackSpot);
            View.HoverState.ExitBackSpot.AddListener(HandleExitBackSpot);
            View.HoverState.ExitLane.AddListener(HandleExitLane);

            ViewElementProvider.GetBackHighlight().Show();
            HoverController.StartObservingBackSpot();

        }

        public void Stop()
        {
            RemoveViewListeners();
            CombatOverlayController.Hide();

            ViewElementProvider.GetBackHighlight().Hide();
            HoverController.StopObservingBackSpot();
        }

        public void Cancel()
        {
            Stop();
        }

        /// <summary>
        /// Any position over the back highlight maps to FrontSpot; every other position maps to
        /// Invalid.
        /// </summary>
        public LaneUIPosition GetOrderAt(Vector2 position)
        {
            var backHighlight = ViewElementProvider.GetBackHighlight();

            return backHighlight.Overlaps(position) ? LaneUIPosition.FrontSpot : LaneUIPosition.Invalid;
        }

        private void RemoveViewListeners()
        {
            View.HoverState.EnterBackSpot.RemoveListener(HandleEnterBackSpot);
            View.HoverState.ExitBackSpot.RemoveListener(HandleExitBackSpot);
            View.HoverState.ExitLane.RemoveListener(HandleExitLane);
        }

        private void HandleExitLane()
        {
            CombatOverlayController.Hide();
        }

        /// <summary>
        /// Hovering the back spot previews combat as if a card were played at the front spot;
        /// leaving the back spot or the lane hides the preview.
        /// </summary>
        private void HandleEnterBackSpot()
        {
            CombatOverlayController.ShowCombatForPlayingCardAt(LaneUIPosition.FrontSpot);
        }

        private void HandleExitBackSpot()
        {
            CombatOverlayController.Hide();
        }
    }
}
