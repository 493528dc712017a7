namespace BravoNor.Core.Data
{
    /// <summary>
    /// Sends a telemetry event when its trigger fires.
    /// </summary>
    public class TelemetryConfig : GameEventConfig
    {
        public int EventId;
    }
}
