using strange.extensions.injector.api;
using LanroNix.Utilities;
using BravoNor.Engine;

namespace BravoNor.Common
{
    /// <summary>
    /// Routes the remote configuration client's log lines to the NET channel.
    /// </summary>
    public class HeroesNetworkLog : ILog
    {
        [Inject] public ChannelLogger ChannelLogger { private get; set; }

        public void Debug(string message)
        {
            ChannelLogger.LogDebug("NET", message);
        }

        public void Warning(string message)
        {
            ChannelLogger.LogWarning("NET", message);
        }

        public void Error(string message)
        {
            ChannelLogger.LogError("NET", message);
        }
    }
}
