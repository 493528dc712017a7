using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Parameterless signal; listeners receive no arguments when it is dispatched.
    /// </summary>
    public class IdentityReconciliationScreenDisplayedSignal : Signal
    {
    }
}
