/*
 * Asks the injected finder to look up an identity. Results arrive on the finder's signals.
 */
using BravoNor.Application;

namespace BravoNor.Identity
{
    public class TryFindIdentityCommand : HeroesCommand
    {
        [Inject]
        public IdentityFinderService IdentityFinderService { private get; set; }

        public override void Execute()
        {
            IdentityFinderService.FindIdentity();
        }
    }
}
