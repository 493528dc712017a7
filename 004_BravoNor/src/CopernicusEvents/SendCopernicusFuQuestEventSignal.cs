using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one FuQuestEvent metric (bound to SendCopernicusFuQuestEventCommand).
    /// </summary>
    public class SendCopernicusFuQuestEventSignal : Signal<CopernicusFuQuestEvent>
    {
    }
}
