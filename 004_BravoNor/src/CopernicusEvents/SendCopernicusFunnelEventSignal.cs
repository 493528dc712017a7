using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one FunnelEvent metric (bound to SendCopernicusFunnelEventCommand).
    /// </summary>
    public class SendCopernicusFunnelEventSignal : Signal<CopernicusFunnelEvent>
    {
    }
}
