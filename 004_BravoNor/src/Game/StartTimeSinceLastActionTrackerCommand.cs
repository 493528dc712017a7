/*
 * Starts the injected time-since-last-action tracker; the command holds no state and does nothing
 * else.
 */
using BravoNor.Core.Utilities;
using BravoNor.Application;

namespace BravoNor.Game
{
    public class StartTimeSinceLastActionTrackerCommand : HeroesCommand
    {
        [Inject]
        public TimeSinceLastActionTrackerInterface TimeSinceLastActionTracker { private get; set; }

        public override void Execute()
        {
            TimeSinceLastActionTracker.StartTracking();
        }
    }
}
