using strange.extensions.mediation.impl;

namespace BravoNor.AgeGate
{
    public class AgeSliderViewMediator : Mediator
    {
        [Inject]
        public AgeSliderView View { private get; set; }

        [Inject]
        public AgeValueChangedSignal AgeValueChangedSignal { private get; set; }

        /// <summary>
        /// Subscribes before setting the value, so a change event raised by the assignment is
        /// forwarded too.
        /// </summary>
        public override void OnRegister()
        {
            View.SliderChangedSignal.AddListener (HandleSliderChanged);
            View.SetSliderValue(View.InitialValue);
            // Dispatches explicitly as well, because setting a slider to its current value raises
            // no change event, so listeners still get an initial age.
            HandleSliderChanged(View.InitialValue);
        }

        public override void OnRemove()
        {
            View.SliderChangedSignal.RemoveListener(HandleSliderChanged);
        }

        public void HandleSliderChanged(float value)
        {
            // The cast truncates, so 17.9 becomes 17.
            AgeValueChangedSignal.Dispatch ((int)value);
        }
    }
}
