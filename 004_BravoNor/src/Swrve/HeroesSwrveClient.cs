/*
 * Holds campaign resource values fetched through an injected component and answers lookups on
 * them. Initialize must supply the component before GetUserResourcesDiffAsync or UserUpdate is
 * used. A successful fetch rebuilds ActiveCampaigns by pairing each default resource value with
 * its assigned override and then dispatches ProcessResourcesForTestGroupSignal; a failed fetch
 * empties the campaigns. UserUpdateCurrentLevel stores user properties that UserUpdate later sends
 * through the component.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using BravoNor.Engine;
using JetBrains.Annotations;

namespace BravoNor.Swrve
{
	public class HeroesSwrveClient : IHeroesSwrveClient
	{
		private const string RESOURCE_KEY = "name";

		private IHeroesSwrveComponent HeroesSwrveComponent;

		/// <summary>
		/// User properties sent by UserUpdate; the level key is overwritten on each update.
		/// </summary>
		private readonly Dictionary<string, string> UserProperties = new Dictionary<string, string>();

        /// <summary>
        /// Campaign id to resource id to default and assigned value; rebuilt on each successful
        /// fetch and cleared on failure.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, ResourceValueDiff>> ActiveCampaigns =
            new Dictionary<string, Dictionary<string, ResourceValueDiff>>();

		[Inject]
		public ProcessResourcesForTestGroupsSignal ProcessResourcesForTestGroupSignal { private get; set; }

		[Inject]
		public ChannelLogger ChannelLogger { private get; set; }

		public void Initialize(IHeroesSwrveComponent heroesSwrveComponent)
		{
			HeroesSwrveComponent = heroesSwrveComponent;
		}

		/// <summary>
		/// Without an initialized component this reports false at once, falling back to Debug
		/// logging when the logger has not been injected yet.
		/// </summary>
		public void GetUserResourcesDiffAsync(Action<bool> onCompletion)
		{
			if (HeroesSwrveComponent == null)
			{
				if (ChannelLogger == null)
				{
					Debug.LogWarning("HeroesSwrveClient.GetUserResourcesDiffAsync called before injection has been done on the component and before the component was initialized");
				}
				else
				{
					ChannelLogger.LogWarning(LogChannels.METRICS, "HeroesSwrveClient.GetUserResourcesDiffAsync called before the component was initialized");
				}

				onCompletion.Invoke(false);
				return;
			}

			HeroesSwrveComponent.GetUserResourcesDiff((differentResources, defaultResources, rawDiff) =>
                {
                    FillActiveCampaignsFromResourceDictionaries(differentResources, defaultResources);
                    onCompletion.Invoke(true);
                }, exception =>
                {
                	ChannelLogger.LogWarning(LogChannels.METRICS, string.Format("GetUserResourcesDiff from swrve failed: {0}", exception));
                    ActiveCampaigns.Clear();
                    onCompletion.Invoke(false);
                });
		}

		/// <summary>
		/// Only campaigns present in defaultResources are kept, and diff entries for other
		/// campaigns are ignored. Example: defaults {"c1":{"name":"A"}} with diff
		/// {"c1":{"name":"B"}} gives c1.name with DefaultValue "A" and AssignedValue "B".
		/// </summary>
		private void FillActiveCampaignsFromResourceDictionaries(Dictionary<string, Dictionary<string, string>> diffResources, Dictionary<string, Dictionary<string, string>> defaultResources)
		{
            ActiveCampaigns.Clear();

			foreach (var campaignEntry in defaultResources)
			{
				var campaignId = campaignEntry.Key;
                var newCampaignResources = new Dictionary<string, ResourceValueDiff>();
                ActiveCampaigns.Add(campaignId, newCampaignResources);

                var diffEntry = diffResources.ContainsKey(campaignId) ? diffResources[campaignId] : null;
				foreach (var resourceEntry in campaignEntry.Value)
				{
					var resourceId = resourceEntry.Key;
					var defaultValue = resourceEntry.Value;
					var assignedValue = resourceEntry.Value;
					if (diffEntry != null && diffEntry.ContainsKey(resourceId))
					{
						assignedValue = diffEntry[resourceId];
					}

					newCampaignResources.Add(resourceId, new ResourceValueDiff() {DefaultValue =  defaultValue, AssignedValue = assignedValue});
				}
			}

			ProcessResourcesForTestGroupSignal.Dispatch(ActiveCampaigns);
		}

		public IEnumerable<string> GetActiveCampaignIDs()
		{
			var campaign = new List<string>();
			foreach (var campaignEntry in ActiveCampaigns)
			{
				campaign.Add(campaignEntry.Key);
			}
			return campaign;
		}

		/// <summary>
		/// Uses resourceId as a campaign key and returns that campaign's "name" resource; when
		/// either lookup misses, the input string is returned unchanged.
		/// </summary>
		public string GetUsersResourceValue(string resourceId)
		{
            if (ActiveCampaigns.TryGetValue(resourceId, out var campaign))
            {
                if (campaign.TryGetValue(RESOURCE_KEY, out var resource))
                {
                    return resource.AssignedValue;
                }
            }

            return resourceId;
		}

        /// <summary>
        /// Joins the assigned values of every campaign holding the resource with commas, in
        /// dictionary enumeration order; for example c1 "B" and c2 "C" give "B,C", and no match
        /// gives an empty string.
        /// </summary>
        public string GetAssignedValueForAllCampaignResources(string resourceId)
        {
            StringBuilder builder = new StringBuilder();
            var campaignIds = GetActiveCampaignIDs();
            bool hitFirst = true;
            foreach (var campaignId in campaignIds)
            {
                bool hasResource = HasAssignedValueForCampaignResource(campaignId, resourceId);
                if (!hasResource)
                {
                    continue;
                }
                
                var campaignValue = GetAssignedValueForCampaignResource(campaignId, resourceId);
                if (!hitFirst)
                {
                    builder.Append(",");
                }

                builder.Append(campaignValue);
                hitFirst = false;
            }

            return builder.ToString();
        }

        private bool HasAssignedValueForCampaignResource(string campaignId, string resourceId)
        {
            if (!ActiveCampaigns.ContainsKey(campaignId))
            {
                return false;
            }

            var campaign = ActiveCampaigns[campaignId];
            if (!campaign.ContainsKey(resourceId))
            {
                return false;
            }

            return true;
        }

        private string GetAssignedValueForCampaignResource(string campaignId, string resourceId)
        {
            var campaign = ActiveCampaigns[campaignId];
            var createdValue = campaign[resourceId].AssignedValue;
            return createdValue;
        }

		public void UserUpdateCurrentLevel(string levelName)
		{
			UserProperties["gameplay.level"] = levelName;
		}

		/// <summary>
		/// HeroesSwrveComponent is used without a null check, so Initialize must have run first.
		/// </summary>
		public void UserUpdate()
		{
			HeroesSwrveComponent.EventUserUpdate(UserProperties);
		}

        public struct ResourceValueDiff
        {
            [UsedImplicitly]
            public string DefaultValue;
            public string AssignedValue;
        }
	}
}
