/*
 * Raises FullScreenAchievedSignal when FullScreenCovered is called; its mediator forwards that as
 * ForceHideSignal.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class NarrativeForceHideView : View
    {
        public Signal FullScreenAchievedSignal = new Signal();

        public void FullScreenCovered()
        {
            FullScreenAchievedSignal.Dispatch();
        }
    }
}
