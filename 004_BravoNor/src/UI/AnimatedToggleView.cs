/*
 * An animated toggle whose state changes only through SetToggle, which also sets the animator
 * bool. Toggle just dispatches ToggledSignal, so a listener must call SetToggle back before the
 * state or animation changes.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.UI
{
    public class AnimatedToggleView : View
    {
        public Signal ToggledSignal = new Signal();
        public Animator Animator;
        public string AnimatorBoolValue;

        private bool CurrentValue;
        
        public void SetToggle(bool on)
        {
            CurrentValue = on;
            Animator.SetBool(AnimatorBoolValue, on);
        }

        /// <summary>
        /// Tests the last value passed to SetToggle, not the animator's state.
        /// </summary>
        public void ToggleIfOff()
        {
            if (!CurrentValue)
            {
                Toggle();
            }
        }
        
        public void ToggleIfOn()
        {
            if (CurrentValue)
            {
                Toggle();
            }
        }

        public void Toggle()
        {
            ToggledSignal.Dispatch();
        }
    }
}
