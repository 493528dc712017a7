using System;
using BravoNor.Application;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Fetches the player's A/B campaign resources again and reports the outcome to the caller.
    /// </summary>
    public class UpdateSwrveCampaignsCommand : HeroesCommand
    {
        [Inject]
        public Action<bool> OnCompletion { private get; set; }

        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        public override void Execute()
        {
            Retain();
            HeroesSwrveClient.GetUserResourcesDiffAsync(HandleCompletion);
        }

        private void HandleCompletion(bool success)
        {
            OnCompletion(success);
            Release();
        }
    }
}
