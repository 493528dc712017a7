using System;
using BravoNor.Utilities;

namespace BravoNor.NetworkRequest
{
    /// <summary>
    /// The base urls of the game's servers (player data, quests, crafting, multiplayer), read from
    /// the player prefs: each server's own key, else the one key for a single server. The
    /// persistence, quests and crafting bases end with a slash (callers append "v1/..."); the
    /// multiplayer base does not (callers append "/pvp/...").
    /// </summary>
    public class ServerEnvironment
    {
        public const string SERVER_URL_KEY = "serverUrl";
        public const string PERSISTENCE_SERVER_URL_KEY = "persistenceServerUrl";
        public const string QUESTS_SERVER_URL_KEY = "questsServerUrl";
        public const string CRAFTING_SERVER_URL_KEY = "craftingServerUrl";
        public const string MULTIPLAYER_SERVER_URL_KEY = "multiplayerServerUrl";

        [Inject]
        public PlayerPrefsProvider PlayerPrefsProvider { private get; set; }

        public string GetBasePersistenceUrl()
        {
            return WithTrailingSlash(GetServerUrl(PERSISTENCE_SERVER_URL_KEY));
        }

        public string GetBaseQuestsUrl()
        {
            return WithTrailingSlash(GetServerUrl(QUESTS_SERVER_URL_KEY));
        }

        public string GetBaseCraftingUrl()
        {
            return WithTrailingSlash(GetServerUrl(CRAFTING_SERVER_URL_KEY));
        }

        public string GetBaseMultiplayerUrl()
        {
            return GetServerUrl(MULTIPLAYER_SERVER_URL_KEY).TrimEnd('/');
        }

        private string GetServerUrl(string serverKey)
        {
            string url = PlayerPrefsProvider.GetString(serverKey, string.Empty);
            if (string.IsNullOrEmpty(url))
            {
                url = PlayerPrefsProvider.GetString(SERVER_URL_KEY, string.Empty);
            }
            if (string.IsNullOrEmpty(url))
            {
                throw new InvalidOperationException(string.Format(
                    "No server address set: set the player pref \"{0}\" or \"{1}\".", serverKey, SERVER_URL_KEY));
            }
            return url;
        }

        private static string WithTrailingSlash(string url)
        {
            return url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/";
        }
    }
}
