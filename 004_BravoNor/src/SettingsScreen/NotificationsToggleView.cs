/*
 * A toggle view that forwards every change as a bool signal and lets its mediator set the state it
 * shows.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.SettingsScreen
{
    public class NotificationsToggleView : View
    {
        public Signal<bool> ToggleChangedSignal = new Signal<bool>();

        public void HandleToggleChanged(bool value)
        {
            ToggleChangedSignal.Dispatch(value);
        }

        public void SetToggleValue(bool newValue)
        {
            // This needs a Toggle on the same game object; without one, GetComponent returns null
            // and the assignment throws.
            GetComponent<Toggle>().isOn = newValue;
        }
    }
}
