/*
 * Gets the A/B-tested key by asking the injected IHeroesSwrveClient for the user's resource value
 * under the given control id.
 */
using BravoNor.Swrve;

namespace BravoNor.Game
{
    public class GatsKeyProviderComponent : GatsKeyProvider
    {
        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        public string GetAbTestedGatsKey(string gatsControlId)
        {
            return HeroesSwrveClient.GetUsersResourceValue(gatsControlId);
        }
    }
}
