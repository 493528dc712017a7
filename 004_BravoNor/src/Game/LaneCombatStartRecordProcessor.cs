/*
 * Queues a LaneCombatStartEffectAnimation for each lane-combat-start record, copying the lane id
 * so the start signal fires from the animation queue instead of directly during record processing.
 */
namespace BravoNor.Game
{
    using Engine.Records;
    using BravoNor.Application;

    public class LaneCombatStartRecordProcessor : HeroesCommand
    {
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        public void ProcessRecord(LaneCombatStartRecord record)
        {
            var combatStart = EffectAnimationFactory.CreateEffectAnimation<LaneCombatStartEffectAnimation>();
            combatStart.LaneId = record.LaneId;
            EffectAnimationQueue.AddAnimation(combatStart);
        }
    }
}
