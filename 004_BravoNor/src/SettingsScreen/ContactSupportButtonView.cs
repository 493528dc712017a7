/*
 * A button view that, on press, asks the injected TeslaManager to open help; it has no signal or
 * mediator of its own.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor.SettingsScreen
{
    public class ContactSupportButtonView : View
    {
        [Inject]
        public TeslaManager TeslaManager { private get; set; }

        public void HandleButtonPress()
        {
            TeslaManager.OpenHelp();
        }
    }
}
