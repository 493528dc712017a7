/*
 * Lane interaction controller for when the whole lane is the target: Start shows the valid-target
 * overlay on the lane view and Stop hides it, while the overlay, highlight and cancel hooks do
 * nothing.
 */
namespace BravoNor.Game
{
    using UnityEngine;
    public class LaneAsTargetInteractionController
        : LaneInteractionController
    {
        private LaneViewComponent View;

        public LaneAsTargetInteractionController()
        {
        }

        /// <summary>
        /// This must run before Start or Stop, which use View without a null check.
        /// </summary>
        public void SetView(LaneViewComponent view)
        {
            View = view;
        }

        public void SetOverlayController(LaneCombatOverlayController controller)
        {
        }

        public void SetHighlightProvider(LaneViewElementProvider viewElementProvider)
        {
        }

        public void Start()
        {
            View.SetValidTargetOverlay(true);
        }

        public void Stop()
        {
            View.SetValidTargetOverlay(false);
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// Every position maps to the front spot, because the lane as a whole is the target.
        /// </summary>
        public LaneUIPosition GetOrderAt(Vector2 position)
        {
            return LaneUIPosition.FrontSpot;
        }
    }
}
