using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Parameterless signal mapped to GoogleSignInCommand in GoogleBinder.
    /// </summary>
    public class GoogleSignInSignal : Signal
    {}
}
