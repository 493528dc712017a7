/*
 * A button view carrying a preset EnableSharing value, which its mediator reads on each press and
 * applies.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.SettingsScreen
{
    public class SetUsageSharingButtonView : View
    {
        public bool EnableSharing;
        public Signal ButtonClickedSignal = new Signal();

        public void HandleButtonPress()
        {
            ButtonClickedSignal.Dispatch();
        }
    }
}
