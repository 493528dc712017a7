using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Raised when Game Center login is cancelled, and clears the stored info.
    /// </summary>
    public class OnGameCenterLoginCancelledSignal : Signal
    {
    }
}
