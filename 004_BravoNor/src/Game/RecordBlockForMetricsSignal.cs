using BravoNor.Engine.Records;
using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Carries a block as it is shown, for the play metrics.
    /// </summary>
    public class RecordBlockForMetricsSignal : Signal<BlockRecord>
    {
    }
}
