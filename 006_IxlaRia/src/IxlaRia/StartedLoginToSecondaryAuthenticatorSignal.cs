using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Signal that carries a single string argument to its listeners.
    /// </summary>
    public class StartedLoginToSecondaryAuthenticatorSignal : Signal<string>
    {
    }
}
