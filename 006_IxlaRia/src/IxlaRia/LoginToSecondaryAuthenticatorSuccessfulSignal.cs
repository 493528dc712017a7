using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Raised when login to the secondary authenticator succeeds.
    /// </summary>
    public class LoginToSecondaryAuthenticatorSuccessfulSignal : Signal
    {
    }
}
