using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Carries the turn count as a new turn is shown, for the play metrics.
    /// </summary>
    public class RecordTurnCountForMetricsSignal : Signal<int>
    {
    }
}
