using System;
using BravoNor.NetworkRequest;
using BravoNor.Utilities;
using Xunit;

namespace BravoNor.Tests.App
{
    public class ServerEnvironmentTests
    {
        [Fact]
        public void Server_base_urls_come_from_the_player_prefs_each_key_before_the_shared_one()
        {
            var prefs = new UnityPlayerPrefsProvider();
            var environment = new ServerEnvironment { PlayerPrefsProvider = prefs };
            foreach (var key in new[] { ServerEnvironment.SERVER_URL_KEY, ServerEnvironment.PERSISTENCE_SERVER_URL_KEY,
                ServerEnvironment.QUESTS_SERVER_URL_KEY, ServerEnvironment.CRAFTING_SERVER_URL_KEY, ServerEnvironment.MULTIPLAYER_SERVER_URL_KEY })
            {
                prefs.DeleteKey(key);
            }

            Assert.Throws<InvalidOperationException>(() => environment.GetBasePersistenceUrl());

            prefs.SetString(ServerEnvironment.SERVER_URL_KEY, "http://127.0.0.1:5000");
            prefs.SetString(ServerEnvironment.MULTIPLAYER_SERVER_URL_KEY, "http://127.0.0.1:6000/");
            Assert.Equal("http://127.0.0.1:5000/", environment.GetBasePersistenceUrl());
            Assert.Equal("http://127.0.0.1:5000/", environment.GetBaseQuestsUrl());
            Assert.Equal("http://127.0.0.1:6000", environment.GetBaseMultiplayerUrl());
        }
    }
}
