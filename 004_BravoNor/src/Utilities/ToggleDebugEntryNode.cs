/*
 * Boolean debug switch whose label reads Name: value. Each click flips the value and dispatches
 * the new one, e.g. Mute: False becomes Mute: True and sends true.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class ToggleDebugEntryNode : ActionableEntryNode
    {
        public Signal<bool> ValueChangedSignal { get; private set; }

        private bool CurrentValue;
 
        public ToggleDebugEntryNode(bool currentValue)
        {
            ValueChangedSignal = new Signal<bool>();
            // Stores the starting value without dispatching, so listeners hear only click-driven
            // changes.
            CurrentValue = currentValue;
        }
 
        public override bool Draw(bool active)
        {
            var label = Name + ": " + CurrentValue;
            if (GUILayout.Button(label, GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight)))
            {
                HandleClicked();
            }
            return false; // never again
        }

        public override void HandleClicked()
        {
            CurrentValue = !CurrentValue;
            ValueChangedSignal.Dispatch(CurrentValue);
        }

        /// <summary>
        /// The uGUI menu reads this, and it matches the IMGUI button label format.
        /// </summary>
        public override string GetDisplayName()
        {
            return string.Format("{0}: {1}",Name,CurrentValue);
        }
    }
}
