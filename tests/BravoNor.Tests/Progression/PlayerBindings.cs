using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.Tests.Networking;
using UnityEngine;
using BravoNor.Tests.Meta;
using strange.extensions.injector.api;

namespace BravoNor.Tests.Progression
{
    internal static class PlayerBindings
    {
        /// <summary>
        /// The platform name is fixed to "test" for every client these bindings build.
        /// </summary>
        sealed class TestGatsConfig : GatsConfig
        {
            public string GetPlatformName() { return "test"; }
        }

        /// <summary>
        /// Every key comes back unchanged, so config lookups read the plain key with no A/B
        /// variant.
        /// </summary>
        sealed class NoAbTests : GatsKeyProvider
        {
            public string GetAbTestedGatsKey(string key) { return key; }
        }

        /// <summary>
        /// The remote-config client as ApplicationBinder binds it; initialized from the server's
        /// config endpoint when a server is given.
        /// </summary>
        public static void BindRemoteConfig(MetaTestClient client, FrameLoop loop = null, GameServerProcess server = null)
        {
            IInjectionBinder binder = client.Binder;
            binder.Bind<GatsFactory>().ToSingleton();
            binder.Bind<GatsConfig>().ToValue(new TestGatsConfig());
            binder.Bind<HeroesNetworkLog>().ToSingleton();
            binder.Bind<GatsClientInterface>().To<HeroesGatsClient>().ToSingleton();
            if (server != null)
            {
                // The URL is written before the client is resolved and initialized, so it points
                // at this server's "gats" path.
                PlayerPrefs.SetString(HeroesGatsClient.GATS_SERVER_URL_KEY, server.BaseUrl + "gats");
                var gats = client.Get<GatsClientInterface>();
                gats.Initialize(new NoAbTests());
                gats.Update();
                // Needs a non-null loop whenever a server is given. Each pass runs one player-loop
                // frame until the client reports it is initialized.
                loop.RunUntil(() =>
                {
                    PlayerLoop.RunFrame();
                    return gats.IsInitialized();
                });
            }
        }

        /// <summary>
        /// The player's user (tags, dates) as IdentityBinder binds it, loaded.
        /// </summary>
        public static void BindUser(MetaTestClient client)
        {
            IInjectionBinder binder = client.Binder;
            binder.Bind<UserPersister>().ToSingleton();
            binder.Bind<UserDeltaPersister>().ToSingleton();
            binder.Bind<UserDeltaHolder>().ToSingleton();
            binder.Bind<UserMigrationUtil>().ToSingleton();
            binder.Bind<UserService>().To<LocalUserService>().ToSingleton();
            // Loads only after all the persisters and holders are bound, since the service is
            // resolved from them.
            client.Get<UserService>().LoadUser();
        }
    }
}
