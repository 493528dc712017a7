/*
 * Forwards a match result to PvpResultUpdaterDecider and runs the executable it returns, which may
 * be a NullExecutable.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine.Utilities;

namespace BravoNor.Progression
{
    public class UpdatePvPDataExecutable : MatchResultExecutable
    {
        [Inject]
        public PvpResultUpdaterDecider PvpResultUpdaterDecider { private get; set; }

        public void Execute(MatchResult result)
        {
            IExecutable executable = PvpResultUpdaterDecider.Decide(result);
            executable.Execute();
        }
    }
}
