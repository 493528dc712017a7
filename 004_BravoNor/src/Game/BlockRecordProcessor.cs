/*
 * Turns a block record into one grouped animation and queues it. The group is filled first with
 * the opening attack sequence and then with the remaining attack sequences, all from the combat
 * factory.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class BlockRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject] 
        public EffectAnimationQueue AnimationQueue { private get; set; }

        [Inject]
        public CombatAnimationSequenceFactory CombatAnimationFactory { private get; set; }

        public virtual void ProcessRecord(BlockRecord record)
        {
            EffectAnimationGroup group = EffectAnimationFactory.CreateEffectAnimation<EffectAnimationGroup>();
            // The first sequence is added before the others, so it keeps that position in the
            // group.
            CombatAnimationFactory.AddFirstAttackSequence(record, group);
            CombatAnimationFactory.AddOtherAttackSequences(record, group);
            AnimationQueue.AddAnimation(group);
        }

    }
}
