/*
 * Records that the landing-screen store tutorial was shown by tagging the user with 1 and saving
 * the user data.
 */
using BravoNor.Application;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Store
{
    public class MarkLandingScreenStoreTutorialSeenCommand : HeroesCommand
    {
        [Inject]
        public UserService UserService { private get; set; }

        public override void Execute()
        {
            UserService.Tag(UserTag.StoreLandingScreenTutorialShown, 1);
            UserService.Save();
        }
    }
}
