/*
 * Supplies an extra key/value pair for error logs, built from the injected tracker's last WWW
 * request URL; both injected properties must be set before GetCustomErrorLogData is called.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Application
{
    public class WwwRequestErrorLogDataProvider : ICustomErrorLogDataProvider
    {
        [Inject]
        public ILastWwwRequestTracker LastWwwRequestTracker { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public KeyValuePair<string, string>? GetCustomErrorLogData()
        {
            if (string.IsNullOrEmpty(LastWwwRequestTracker.LastWwwRequestUrl) == false)
            {
                return new KeyValuePair<string, string>("LastWWWRequest", LastWwwRequestTracker.LastWwwRequestUrl);
            }

            ChannelLogger.LogDebug(
                "COMMANDS",
                "LastWwwRequestTracker.LastWwwRequestUrl is null or empty.");
            // Returns null rather than a pair holding an empty value.
            return null;
        }
    }
}
