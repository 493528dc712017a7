/*
 * Converts a lane-combat-end record into a queued LaneCombatEndEffectAnimation carrying the
 * record's lane id, so the end signal fires when the queue starts that animation instead of right
 * away.
 */
namespace BravoNor.Game
{
    using Engine.Records;
    using BravoNor.Application;

    public class LaneCombatEndRecordProcessor : HeroesCommand
    {
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        public void ProcessRecord(LaneCombatEndRecord record)
        {
            var combatEnd = EffectAnimationFactory.CreateEffectAnimation<LaneCombatEndEffectAnimation>();
            combatEnd.LaneId = record.LaneId;
            EffectAnimationQueue.AddAnimation(combatEnd);
        }
    }
}
