namespace BravoNor.Common
{
    /// <summary>
    /// Logs the app's numbered custom events.
    /// </summary>
    public interface NimbleCustomEventLoggerInterface
    {
        void LogEvent(int eventNumber, string eventName, string[] orderedParameters);
    }
}
