using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Starts the Game Center login flow.
    /// </summary>
    public class LoginToGameCenterSignal : Signal
    {
    }
}
