/*
 * Exposes show and dismiss requests as signals, plus an inspector flag for the starting
 * visibility; the mediator does the actual showing and hiding.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.LandingScreen
{
    public class DismissableTextBubbleView : View
    {
        public Signal DismissButtonClickedSignal = new Signal();
        public Signal ShowButtonClickedSignal = new Signal();
        public bool VisibleByDefault;

        public void DoShow()
        {
            ShowButtonClickedSignal.Dispatch();
        }

        public void DoDismiss()
        {
            DismissButtonClickedSignal.Dispatch();
        }
    }
}
