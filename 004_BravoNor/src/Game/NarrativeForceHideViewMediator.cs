/*
 * Forwards the view's full-screen signal as the shared ForceHideSignal, on which
 * NarrativeDismisserMediator hides its cutscene. The listener is added on register and removed on
 * removal, so nothing is forwarded once the mediator is removed.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class NarrativeForceHideViewMediator : Mediator
    {
        [Inject]
        public NarrativeForceHideView View { private get; set; }

        [Inject]
        public ForceHideSignal Force { private get; set; }

        public override void OnRegister()
        {
            View.FullScreenAchievedSignal.AddListener(FullScreenHappened);
        }

        public override void OnRemove()
        {
            View.FullScreenAchievedSignal.RemoveListener(FullScreenHappened);
        }

        private void FullScreenHappened()
        {
            Force.Dispatch();
        }
    }
}
