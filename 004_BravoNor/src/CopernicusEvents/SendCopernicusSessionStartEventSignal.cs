using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one SessionStartEvent metric (bound to SendCopernicusSessionStartEventCommand).
    /// </summary>
    public class SendCopernicusSessionStartEventSignal : Signal<CopernicusSessionStartEvent>
    {
    }
}
