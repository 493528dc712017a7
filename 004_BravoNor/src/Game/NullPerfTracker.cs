using System;

namespace BravoNor.Engine.Performance
{
    /// <summary>
    /// The tracker bound when performance tracking is off: events are neither timed nor logged.
    /// </summary>
    public class NullPerfTracker : PerfTracker
    {
        public void StartEvent(Type eventCategory, Type eventType, string eventLog)
        {
            // Tracking is off: nothing is recorded.
        }

        public void EndEvent()
        {
            // Tracking is off: there is no open event to close.
        }
    }
}
