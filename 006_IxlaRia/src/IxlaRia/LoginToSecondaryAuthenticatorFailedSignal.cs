using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Raised when login to the secondary authenticator fails.
    /// </summary>
    public class LoginToSecondaryAuthenticatorFailedSignal : Signal
    {
    }
}
