using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    /// <summary>
    /// Raised when the app is about to quit.
    /// </summary>
    public class AppQuitSignal : Signal
    {
    }
}
