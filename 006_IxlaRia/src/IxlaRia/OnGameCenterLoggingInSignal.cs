using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Raised while a Game Center login is in progress.
    /// </summary>
    public class OnGameCenterLoggingInSignal : Signal
    {
    }
}
