using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.AgeGate
{
    public class AgeSliderView : View
    {
        public int InitialValue;

        /// <summary>
        /// Raw float slider value; the mediator truncates it to int.
        /// </summary>
        public Signal<float> SliderChangedSignal = new Signal<float> ();

        public void HandleSliderChanged(float value)
        {
            SliderChangedSignal.Dispatch(value);
        }

        /// <summary>
        /// Needs a Slider on the same GameObject.
        /// </summary>
        public void SetSliderValue(float newValue)
        {
            GetComponent<Slider>().value = newValue;
        }
    }
}
