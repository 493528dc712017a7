namespace BravoNor.CopernicusEvents
{
    /// <summary>
    /// Unit conversions the telemetry trackers use.
    /// </summary>
    public static class Constants
    {
        public const int MillisecondsPerSecond = 1000;
    }
}
