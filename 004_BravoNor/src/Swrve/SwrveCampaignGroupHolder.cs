using System.Collections.Generic;
using System.Text;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Keeps the A/B test groups the player is in, as the campaigns last came in, for the ads
    /// attributes: "campaign:group" pairs joined by commas, where the group is the campaign's
    /// assigned "name" resource.
    /// </summary>
    public class SwrveCampaignGroupHolder
    {
        private const string GROUP_RESOURCE_KEY = "name";

        private string GroupsForDraper = string.Empty;

        [Inject]
        public ProcessResourcesForTestGroupsSignal ProcessResourcesForTestGroupsSignal { private get; set; }

        [PostConstruct]
        public void Init()
        {
            ProcessResourcesForTestGroupsSignal.AddListener(HandleCampaigns);
        }

        public string GetGroupsForDraper()
        {
            return GroupsForDraper;
        }

        private void HandleCampaigns(Dictionary<string, Dictionary<string, HeroesSwrveClient.ResourceValueDiff>> campaigns)
        {
            StringBuilder builder = new StringBuilder();
            foreach (var campaign in campaigns)
            {
                HeroesSwrveClient.ResourceValueDiff group;
                if (!campaign.Value.TryGetValue(GROUP_RESOURCE_KEY, out group))
                {
                    continue;
                }

                if (builder.Length > 0)
                {
                    builder.Append(",");
                }
                builder.Append(campaign.Key).Append(":").Append(group.AssignedValue);
            }
            GroupsForDraper = builder.ToString();
        }
    }
}
