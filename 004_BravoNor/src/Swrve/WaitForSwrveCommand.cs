using BravoNor.Application;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Holds the start sequence until the player's A/B campaigns have been asked for; it goes on
    /// whether they came or not, with the defaults in the latter case.
    /// </summary>
    public class WaitForSwrveCommand : TimedCommand
    {
        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        protected override void OnExecute()
        {
            Retain();
            HeroesSwrveClient.GetUserResourcesDiffAsync(HandleCampaignsFetched);
        }

        private void HandleCampaignsFetched(bool success)
        {
            Release();
        }
    }
}
