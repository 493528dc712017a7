using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Carries the entity id of a card just played, for the play metrics.
    /// </summary>
    public class RecordCardPlayedForMetricsSignal : Signal<int>
    {
    }
}
