using System;
using BravoNor.Application;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Asks Swrve for the user's campaign resources; the command is done when the answer came in.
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
            HeroesSwrveClient.GetUserResourcesDiffAsync(success =>
            {
                OnCompletion(success);
                Release();
            });
        }
    }
}
