/*
 * Wraps a damage record's animations in one group: first the record's own combat animation, then
 * those of the other unprocessed attacks from its group. Only after both are added is the group
 * queued, so it enters the queue as a single unit.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game {
    /// <summary>
    /// Creates all view animations required to represent a given <see cref="DamageRecord" />.
    /// </summary>
    public class DamageRecordProcessor {

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory{ private get; set; }
        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }
        [Inject]
        public CombatAnimationSequenceFactory CombatAnimationFactory { private get; set; }


        public virtual void ProcessRecord(DamageRecord record) {
            var animationGroup = this.EffectAnimationFactory.CreateEffectAnimation<EffectAnimationGroup>();

            CombatAnimationFactory.AddFirstAttackSequence(record, animationGroup);
            CombatAnimationFactory.AddOtherAttackSequences(record, animationGroup);

            this.AnimationQueue.AddAnimation(animationGroup);
        }
    }
}
