using System.Collections.Generic;

namespace BravoNor.Application
{
    /// <summary>
    /// Sends telemetry events through the platform SDK.
    /// </summary>
    public interface NimbleTelemetry
    {
        void SetEnabled(bool enabled);

        void LogEvent(string type, Dictionary<string, string> parameters);

        void LogCustomEvent(string type, string eventName, Dictionary<string, string> parameters);

        void AddCustomSessionValue(string key, string value);
    }
}
