using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Identity;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Starts the A/B testing service for the player's identity and hands it to the campaign
    /// client. The service's app id and key come from the remote config.
    /// </summary>
    public class InitSwrveCommand : TimedCommand
    {
        public const string APP_ID_KEY = "SwrveAppId";
        public const string API_KEY_KEY = "SwrveApiKey";

        [Inject]
        public IHeroesSwrveComponent HeroesSwrveComponent { private get; set; }

        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        [Inject]
        public GatsClientInterface GatsClient { private get; set; }

        protected override void OnExecute()
        {
            HeroesSwrveComponent.Init(IdentityProvider.GetIdentity(),
                GatsClient.GetIntegerProperty(APP_ID_KEY, 0),
                GatsClient.GetStringProperty(API_KEY_KEY, string.Empty));
            HeroesSwrveClient.Initialize(HeroesSwrveComponent);
        }
    }
}
