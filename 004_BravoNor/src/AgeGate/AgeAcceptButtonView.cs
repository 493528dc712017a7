using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.AgeGate
{
    public class AgeAcceptButtonView : View
    {
        public Button Button;

        public Signal ButtonClickedSignal = new Signal();

        /// <summary>
        /// Called from the button's click event; the mediator listening on ButtonClickedSignal does
        /// the real work.
        /// </summary>
        public void HandleButtonPress()
        {
            ButtonClickedSignal.Dispatch();
        }

        /// <summary>
        /// Toggles interactable only, so the button stays visible but cannot be clicked.
        /// </summary>
        public void SetEnabled(bool newEnabled)
        {
            Button.interactable = newEnabled;
        }
    }
}
