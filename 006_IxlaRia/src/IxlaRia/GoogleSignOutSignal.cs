using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Parameterless signal mapped to GoogleSignOutCommand in GoogleBinder.
    /// </summary>
    public class GoogleSignOutSignal : Signal
    {}
}
