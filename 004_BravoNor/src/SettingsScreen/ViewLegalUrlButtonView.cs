/*
 * A button view that holds which legal document to open, set per instance, and signals each press
 * to its mediator.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using PvZ.SettingsScreen;

namespace BravoNor.SettingsScreen
{
    public class ViewLegalUrlButtonView : View
    {
        public LegalUrlBuilder.LegalWebDoc DocType;

        public Signal ButtonClickedSignal = new Signal();

        public void HandleButtonPress()
        {
            ButtonClickedSignal.Dispatch();
        }
    }
}
