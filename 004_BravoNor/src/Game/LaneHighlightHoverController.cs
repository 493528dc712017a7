/*
 * Mirrors the pointer's hover over a lane's back and front spots onto the matching highlight's
 * hovered state. Each spot is watched or ignored independently by adding or removing listeners on
 * the view's hover signals. Both public fields must be set before any Start call.
 */
namespace BravoNor.Game
{
    public class LaneHighlightHoverController
    {
        public LaneViewElementProvider ViewElementProvider;
        public LaneViewComponent View;

        public void StartObservingBackSpot()
        {
            // Entering the back spot sets the back highlight's hovered state to true and leaving
            // sets it to false; the highlight is looked up again on every event.
            View.HoverState.EnterBackSpot.AddListener(HandleEnterBackSpot);
            View.HoverState.ExitBackSpot.AddListener(HandleExitBackSpot);
        }

        public void StopObservingBackSpot()
        {
            View.HoverState.EnterBackSpot.RemoveListener(HandleEnterBackSpot);
            View.HoverState.ExitBackSpot.RemoveListener(HandleExitBackSpot);
        }

        public void StartObservingFrontSpot()
        {
            // Works like the back-spot pair, but drives the front highlight.
            View.HoverState.EnterFrontSpot.AddListener(HandleEnterFrontSpot);
            View.HoverState.ExitFrontSpot.AddListener(HandleExitFrontSpot);
        }

        public void StopObservingFrontSpot()
        {
            View.HoverState.EnterFrontSpot.RemoveListener(HandleEnterFrontSpot);
            View.HoverState.ExitFrontSpot.RemoveListener(HandleExitFrontSpot);
        }

        private void HandleEnterFrontSpot()
        {
            ViewElementProvider.GetFrontHighlight().SetIsHoveredOverTo(true);
        }

        private void HandleExitFrontSpot()
        {
            ViewElementProvider.GetFrontHighlight().SetIsHoveredOverTo(false);
        }

        private void HandleEnterBackSpot()
        {
            ViewElementProvider.GetBackHighlight().SetIsHoveredOverTo(true);
        }

        private void HandleExitBackSpot()
        {
            ViewElementProvider.GetBackHighlight().SetIsHoveredOverTo(false);
        }
    }
}
