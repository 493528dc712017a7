/*
 * Command that gives the injected IdentityProvider a fixed placeholder identity. It is the first
 * command in both the minimal and the test start sequences.
 */
using BravoNor.Identity;

namespace BravoNor.Application
{
    public class SetFakeIdentityCommand : HeroesCommand
    {
        [Inject]
        public IdentityProvider IdentityProvider { private get; set; }

        public SetFakeIdentityCommand()
        {
        }

        public override void Execute()
        {
            IdentityProvider.SetIdentity("TestSceneNotRealIdentity", "TestSceneNotRealIdentity");
        }
    }
}
