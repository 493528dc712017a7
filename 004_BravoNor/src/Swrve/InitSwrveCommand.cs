using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Multiplayer.Identity;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Starts the Swrve SDK for the signed-in player, with the app id and key of the remote config's
    /// environment, and hands it to the campaign client. WaitForSwrveCommand fetches the campaigns.
    /// </summary>
    public class InitSwrveCommand : TimedCommand
    {
        public const string APP_ID_GATS_KEY = "SwrveAppId";
        public const string API_KEY_GATS_KEY = "SwrveApiKey";

        [Inject]
        public IHeroesSwrveComponent HeroesSwrveComponent { private get; set; }

        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        [Inject]
        public AuthedIdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        protected override void OnExecute()
        {
            HeroesSwrveComponent.Init(IdentityProvider.GetIdentity(),
                GatsClient.GetEnvironmentIntegerProperty(APP_ID_GATS_KEY, 0),
                GatsClient.GetEnvironmentStringProperty(API_KEY_GATS_KEY, string.Empty));
            HeroesSwrveClient.Initialize(HeroesSwrveComponent);
        }
    }
}
