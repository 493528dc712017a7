using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one QuestEvent metric (bound to SendCopernicusQuestEventCommand).
    /// </summary>
    public class SendCopernicusQuestEventSignal : Signal<CopernicusQuestEvent>
    {
    }
}
