using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one EcommEvent metric (bound to SendCopernicusEcommEventCommand).
    /// </summary>
    public class SendCopernicusEcommEventSignal : Signal<CopernicusEcommEvent>
    {
    }
}
