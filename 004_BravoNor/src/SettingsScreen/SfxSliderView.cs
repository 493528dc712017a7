/*
 * A slider view that forwards every value change as a float signal and lets its mediator set the
 * value it shows.
 */
using BravoNor.Common;
using BravoNor.LocalDataStore;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.SettingsScreen
{
    public class SfxSliderView : View
    {
        public Signal<float> SliderChangedSignal = new Signal<float>();

        public void HandleSliderChanged(float value)
        {
            SliderChangedSignal.Dispatch( value );
        }

        public void SetSliderValue(float newValue)
        {
            // This needs a Slider on the same game object; without one, GetComponent returns null
            // and the assignment throws.
            GetComponent<Slider>().value = newValue;
        }
    }
}
