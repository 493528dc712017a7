/*
 * Generic debug entry that holds one value. The legacy IMGUI renderer shows it with + and -
 * buttons, and the uGUI menu shows it as a display name.
 */
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Utilities
{
    public abstract class DataDebugEntryNode<T> : AbstractDataDebugEntryNode
    {
        public bool HideLabel { get; set; }
        public Signal<T> ValueChangedSignal { get; private set; }

        public T Data
        {
            get
            {
                return DataField;
            }
            // Every assignment dispatches ValueChangedSignal, even when the value is unchanged, so
            // Increment and Decrement always notify.
            set
            {
                DataField = value;
                ValueChangedSignal.Dispatch(DataField);
            }
        }

        private T DataField;

        protected DataDebugEntryNode()
        {
            ValueChangedSignal = new Signal<T>();
        }

        public override bool Draw(bool active)
        {
            // With Name Lives and Data 3 the label reads Lives, a newline, then 3; HideLabel shows
            // only 3. GetDisplayName builds the same text.
            var label = HideLabel ? Data.ToString() : Name + ":\n " + Data;
            GUILayout.Box(label, GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));

            GUILayout.BeginHorizontal(GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));
            if (GUILayout.Button("+", GUILayout.ExpandHeight(true)))
            {
                Increment();
            }

            if (GUILayout.Button("-", GUILayout.ExpandHeight(true)))
            {
                Decrement();
            }
            GUILayout.EndHorizontal();

            return false;    // Never again
        }

        public override string GetDisplayName()
        {
            return HideLabel ? Data.ToString() : Name + ":\n " + Data;
        }
    }
}
