using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Notice that choosing between conflicting personas needs a connection; the button closes it
    /// so the player can choose again.
    /// </summary>
    public class OnlineRequiredForIdentityReconciliationView : View
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        public Signal ButtonClickedSignal = new Signal();

        public void HandleButtonClicked()
        {
            ButtonClickedSignal.Dispatch();
        }

        public void Close()
        {
            ScreenLoader.PopScreen();
        }
    }
}
