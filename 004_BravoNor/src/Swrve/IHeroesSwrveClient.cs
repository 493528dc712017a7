/*
 * Client over the analytics component. It is initialized with that component, fetches a user
 * resources diff asynchronously, and reads resource values and active campaign ids.
 */
using IxlaRia;
using System;

namespace BravoNor.Swrve
{
    public interface IHeroesSwrveClient
	{
		void Initialize(IHeroesSwrveComponent heroesSwrveComponent);
		void GetUserResourcesDiffAsync(Action<bool> onCompletion);
		string GetAssignedValueForAllCampaignResources(string resourceId);
		string GetUsersResourceValue(string resourceId);
		System.Collections.Generic.IEnumerable<string> GetActiveCampaignIDs();
		void UserUpdate();
	}
}
