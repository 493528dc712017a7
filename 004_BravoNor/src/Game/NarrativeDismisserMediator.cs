/*
 * Links a narrative cutscene to input and to the force-hide signal. While the mediator is
 * registered, any input start asks the view to dismiss, which only works once the view allows it.
 * ForceHideSignal hides the cutscene at once. On removal both handlers are detached and any funnel
 * event set on the view is completed.
 */
using BravoNor.Application;
using BravoNor.Progression;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class NarrativeDismisserMediator : Mediator
    {
        [Inject]
        public InputNotifier Notifier { private get; set; }

        [Inject]
        public NarrativeDismisserView View { private get; set; }

        [Inject]
        public ForceHideSignal Force { private get; set; }

        [Inject]
        public FunnelProgressTracker FunnelProgressTracker { private get; set; }

        public override void OnRegister()
        {
            Force.AddListener(ForceHide);
            Notifier.AddInputStartHandler(InputRecieved);
        }

        private void ForceHide()
        {
            View.ForceHide();
        }

        public override void OnRemove()
        {
            Force.RemoveListener(ForceHide);
            Notifier.RemoveInputStartHandler(InputRecieved);
            // A FunnelEvent with the enum's zero value is not reported.
            if (View.FunnelEvent != 0)
            {
                FunnelProgressTracker.CompleteEvent(View.FunnelEvent);
            }
        }

        private void InputRecieved()
        {
            View.Dismiss();
        }
    }
}
