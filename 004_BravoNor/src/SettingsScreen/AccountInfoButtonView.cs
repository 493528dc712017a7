/*
 * A button view that forwards presses as a parameterless signal for its mediator and can be shown
 * or hidden by its owner.
 */
using BravoNor.LocalDataStore;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.SettingsScreen
{
    [RequireComponent(typeof(Button))]
    public class AccountInfoButtonView : View
    {
        internal readonly Signal OnButtonPressedSignal = new Signal();

        public void HandleButtonPress()
        {
            OnButtonPressedSignal.Dispatch();
        }

        public void SetButtonState(bool visible)
        {
            // Hiding deactivates the whole game object, so the button neither renders nor receives
            // presses until it is shown again.
            gameObject.SetActive(visible);
        }
    }
}
