/*
 * Turns a min-health block record into one trigger animation per blocker id, queued in the order
 * the record lists them. A record with no blockers queues nothing.
 */
namespace BravoNor.Game
{
    using Engine.Records;
    
    public class MinHealthBlockRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory
        {
            private get; 
            set;
        }

        [Inject]
        public EffectAnimationQueue AnimationQueue
        {
            private get; 
            set;
        }

        public virtual void ProcessRecord(MinHealthBlockRecord record)
        {
            foreach (int blockerId in record.BlockerIds) 
            {
                MinHealthBlockEffectAnimation animation = AnimationFactory.CreateEffectAnimation<MinHealthBlockEffectAnimation>();
                animation.CardId = blockerId;
                AnimationQueue.AddAnimation(animation);
            }
        }
    }
}
