using BravoNor.Application;
using BravoNor.Identity;

namespace BravoNor.Cheats
{
    /// <summary>
    /// Replaces the signed-in player's user record (tags, dates, promo expirations) with a fresh
    /// one, keeping the identity.
    /// </summary>
    public class ResetCurrentUserCommand : HeroesCommand
    {
        [Inject]
        public UserService UserService { private get; set; }

        public override void Execute()
        {
            UserService.ResetCurrentUser();
        }
    }
}
