using System;
using System.Collections.Generic;

namespace BravoNor.Application
{
    /// <summary>
    /// Listens for named notifications of the platform SDK.
    /// </summary>
    public interface NimbleNotificationListener
    {
        void RegisterListener(string eventName, Action<Dictionary<string, object>> onEventAction);

        void UnregisterListener(string eventName, Action<Dictionary<string, object>> onEventAction);
    }
}
