/*
 * Unity view that carries a TimingStep and dispatches StartSignal the first time its Start runs,
 * so a mediator can record that step; HasStarted guards against a second dispatch.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.AutomationServer
{
    public class TimingStepView : View
    {
        public TimingStep Step;
        private bool HasStarted;
        
        public readonly Signal StartSignal = new Signal();

        public TimingStepView()
        {
        }

        protected override void Start()
        {
            base.Start();

            SendStartSignalIfFirstTime();
        }

        private void SendStartSignalIfFirstTime ()
        {
            if (!HasStarted)
            {
                HasStarted = true;
                StartSignal.Dispatch();
            }
        }
    }
}
