using System.Linq;

namespace BravoNor.Swrve
{
    /// <summary>
    /// The A/B test groups the user is in, from the campaigns Swrve last sent.
    /// </summary>
    public class SwrveCampaignGroupHolder
    {
        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        /// <summary>
        /// "campaign:group" pairs joined with commas, e.g. "store_test:b,pvp_test:control"; empty
        /// when the user is in no campaign.
        /// </summary>
        public string GetGroupsForDraper()
        {
            return string.Join(",", HeroesSwrveClient.GetActiveCampaignIDs()
                .Select(campaignId => campaignId + ":" + HeroesSwrveClient.GetUsersResourceValue(campaignId)));
        }
    }
}
