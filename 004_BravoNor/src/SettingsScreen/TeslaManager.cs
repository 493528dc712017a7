using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor
{
    /// <summary>
    /// Opens customer support: the help site for the player's language in the system browser. The
    /// address comes from the remote config ("HelpUrl", "{0}" stands for the language code).
    /// </summary>
    public class TeslaManager
    {
        public const string HELP_URL_KEY = "HelpUrl";
        public const string DEFAULT_HELP_URL = "http://help.example/{0}/";

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        [Inject]
        public LocaleProvider LocaleProvider { private get; set; }

        [Inject]
        public ChannelLogger ChannelLogger { private get; set; }

        public void OpenHelp()
        {
            string url = string.Format(GatsClient.GetStringProperty(HELP_URL_KEY, DEFAULT_HELP_URL), LocaleProvider.GetLanguageCode());
            ChannelLogger.LogDebug(LogChannels.COMMANDS, "Opening help: " + url);
            UnityEngine.Application.OpenURL(url);
        }
    }
}
