/*
 * Marks both the landing-screen and the full store tutorials as shown with a value of 1, then
 * saves once.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Store
{
    public class MarkStoreTutorialSeenCommand : HeroesCommand
    {
        [Inject]
        public UserService UserService { private get; set; }

        public override void Execute()
        {
            UserService.Tag(UserTag.StoreLandingScreenTutorialShown, 1);
            UserService.Tag(UserTag.StoreTutorialShown, 1);
            UserService.Save();
        }
    }
}
