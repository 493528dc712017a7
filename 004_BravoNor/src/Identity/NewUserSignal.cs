using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    /// <summary>
    /// Sent once for a player seen for the first time, so a starting inventory is made for them.
    /// </summary>
    public class NewUserSignal : Signal
    {
    }
}
