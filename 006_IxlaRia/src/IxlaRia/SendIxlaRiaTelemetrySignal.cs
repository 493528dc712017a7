using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace IxlaRia 
{
    /// <summary>
    /// Payload: a telemetry event name and its string key/value arguments.
    /// </summary>
    public class SendIxlaRiaTelemetrySignal: Signal<string, Dictionary<string, string>>
    {
    }
}
