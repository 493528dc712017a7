using strange.extensions.signal.impl;

namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Sends one UIBehavior metric (bound to SendCopernicusUIBehaviorCommand).
    /// </summary>
    public class ReportUIBehaviorTelemetrySignal : Signal<CopernicusUIBehaviorEvent>
    {
    }
}
