using BravoNor.Application;

namespace BravoNor.Swrve
{
    /// <summary>
    /// Holds the start until the user's A/B campaigns came in (or failed to), as the remote-config
    /// keys under test are read from them.
    /// </summary>
    public class WaitForSwrveCommand : TimedCommand
    {
        [Inject]
        public IHeroesSwrveClient HeroesSwrveClient { private get; set; }

        protected override void OnExecute()
        {
            Retain();
            HeroesSwrveClient.GetUserResourcesDiffAsync(success => Release());
        }
    }
}
