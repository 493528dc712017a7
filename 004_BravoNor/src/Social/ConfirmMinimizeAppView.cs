using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// Popup asking whether to leave the app after a back press on a social screen. Yes dispatches
    /// OnYesPressedSignal; either answer closes the popup.
    /// </summary>
    public class ConfirmMinimizeAppView : View
    {
        public Signal OnYesPressedSignal = new Signal();

        public void OnYesPressed()
        {
            OnYesPressedSignal.Dispatch();
            Destroy(gameObject);
        }

        public void OnNoPressed()
        {
            Destroy(gameObject);
        }
    }
}
