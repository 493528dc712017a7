/*
 * Timed startup command that initializes social components, builds presence meanings, sets the
 * player's presence to Busy and adds friend record filters, in that order.
 */
using BravoNor.Application;

namespace BravoNor.Social
{
    public class InitiateSocialComponentsCommand : TimedCommand
    {
        [Inject]
        public SocialService SocialService { private get; set; }

        [Inject]
        public HeroesPresence HeroesPresence { get; set; }

        protected override void OnExecute()
        {
            SocialService.InitiateSocialComponents();
            HeroesPresence.CreateHeroesPresenceMeanings();
            // The presence key is passed as its enum name string.
            SocialService.SetPresenceStatus(HeroesPresenceKey.Busy.ToString());
            SocialService.AddFriendRecordFilters();
        }
    }
}
