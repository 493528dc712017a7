/*
 * Adapts the metrics library's ILog interface to ChannelLogger, sending debug, warning and error
 * messages to the METRICS channel at the matching levels. HeroesCopernicusClient passes this log
 * to CreateCopernicus.
 */
using strange.extensions.injector.api;
using LanroNix.Utilities;
using BravoNor.Engine;

namespace BravoNor.Common
{
    public class HeroesCopernicusLog : ILog
    {
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        
        public HeroesCopernicusLog()
        {
        }

        public void Debug(string message)
        {
            ChannelLogger.LogDebug("METRICS", message);
        }

        public void Warning(string message)
        {
            ChannelLogger.LogWarning("METRICS", message);
        }

        public void Error(string message)
        {
            ChannelLogger.LogError("METRICS", message);
        }
    }
}
