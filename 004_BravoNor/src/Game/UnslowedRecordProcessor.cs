/*
 * Converts each unslow record into animation work: the factory builds one new
 * UnslowedEffectAnimation, which gets the record's target id as its card id and is appended to the
 * shared effect animation queue.
 */
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class UnslowedRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        public virtual void ProcessRecord(UnslowRecord record)
        {
            var effect = EffectAnimationFactory.CreateEffectAnimation<UnslowedEffectAnimation>();
            effect.CardId = record.TargetId;
            EffectAnimationQueue.AddAnimation(effect);
        }
    }
}
