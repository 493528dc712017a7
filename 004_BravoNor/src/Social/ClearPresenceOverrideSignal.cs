using strange.extensions.signal.impl;

namespace BravoNor.Social
{
    /// <summary>
    /// Ends the presence override SetPresenceOverrideSignal put in place.
    /// </summary>
    public class ClearPresenceOverrideSignal : Signal
    {
    }
}
