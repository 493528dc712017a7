/*
 * A do-nothing LaneInteractionController shared through the static Instance: every setter and
 * lifecycle call is empty, so it holds no state and one instance can serve every lane.
 */
using UnityEngine;

namespace BravoNor.Game
{
    public class NullLaneInteractionController : LaneInteractionController
    {
        public static readonly NullLaneInteractionController Instance = new NullLaneInteractionController();
        public void SetView(LaneViewComponent view)
        {
        }

        public void SetOverlayController(LaneCombatOverlayController controller)
        {
        }

        public void SetHighlightProvider(LaneViewElementProvider viewElementProvider)
        {
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void Cancel()
        {
        }

        /// <summary>
        /// Always answers FrontSpot whatever the position, whereas the occupied-lane controller can
        /// return Invalid.
        /// </summary>
        public LaneUIPosition GetOrderAt(Vector2 position)
        {
            return LaneUIPosition.FrontSpot;
        }
    }
}
