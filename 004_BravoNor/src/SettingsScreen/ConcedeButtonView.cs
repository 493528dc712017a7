/*
 * A button view whose only job is to raise ButtonClickedSignal on press; confirming and conceding
 * are left to its mediator.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.SettingsScreen
{
    public class ConcedeButtonView : View
    {
        public Signal ButtonClickedSignal = new Signal();

        public void HandleButtonPress()
        {
            ButtonClickedSignal.Dispatch();
        }
    }
}
