/*
 * Defers player behavior updates. Executing the command only schedules an action on the
 * AsyncScheduler, and UpdatePlayerBehaviorSignal is dispatched when that action later runs.
 */
using BravoNor.Application;
using BravoNor.Game;

namespace BravoNor.Common
{
    public class SchedulePlayerBehaviorUpdateCommand : HeroesCommand
    {
        [Inject]
        public AsyncScheduler Scheduler { private get; set; }

        [Inject]
        public UpdatePlayerBehaviorSignal UpdatePlayerBehaviorSignal { private get; set; }

        public override void Execute()
        {
            Scheduler.ScheduleAction(() =>
            {
                UpdatePlayerBehaviorSignal.Dispatch();
            });
        }
    }
}
