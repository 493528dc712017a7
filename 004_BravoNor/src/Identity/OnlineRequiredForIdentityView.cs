using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Blocking notice that an identity can only be found online; its button asks for another
    /// look-up. The screen is popped by the start sequence once the SDK has started.
    /// </summary>
    public class OnlineRequiredForIdentityView : View
    {
        public Signal RetryButtonClickedSignal = new Signal();

        public void HandleRetryButtonClicked()
        {
            RetryButtonClickedSignal.Dispatch();
        }
    }
}
