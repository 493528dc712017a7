using strange.extensions.signal.impl;

namespace IxlaRia
{
    /// <summary>
    /// Raised on Game Center login success, and fetches the user info.
    /// </summary>
    public class OnGameCenterLoginSuccededSignal : Signal
    {
    }
}
