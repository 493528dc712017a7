/*
 * Mediator that listens to its view's StartSignal between OnRegister and OnRemove and, when the
 * view starts, hands the view's TimingStep to the injected AutomationTimeRecorder through
 * RecordTimingStep.
 */
using strange.extensions.mediation.impl;

namespace BravoNor.AutomationServer
{
    public class TimingStepViewMediator : Mediator
    {
        public TimingStepViewMediator()
        {
        }

        [Inject]
        public TimingStepView View { private get; set; }

        [Inject]
        public AutomationTimeRecorder TimeRecorder { private get; set; }

        public override void OnRegister()
        {
            View.StartSignal.AddListener(HandleViewStarted);
        }

        public override void OnRemove()
        {
            View.StartSignal.RemoveListener(HandleViewStarted);
        }

        private void HandleViewStarted()
        {
            TimeRecorder.RecordTimingStep(View.Step);
        }
    }
}
