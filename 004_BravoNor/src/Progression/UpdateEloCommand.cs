/*
 * Runs whichever match-result executable the decider returns and hands it the injected match
 * result; the decider itself takes no arguments.
 */
using BravoNor.Application;
using BravoNor.Core.Utilities;

namespace BravoNor.Progression
{
    public class UpdateEloCommand : HeroesCommand
    {
        [Inject]
        public MatchResult Result { private get; set; }

        [Inject]
        public EloCommandDecider Decider { private get; set; }

        public override void Execute()
        {
            MatchResultExecutable executable = Decider.Decide();
            executable.Execute(Result);
        }
    }
}
