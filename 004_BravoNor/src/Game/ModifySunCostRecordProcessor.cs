/*
 * Queues one ModifySunCostAnimation per record, targeting the record's TargetId and carrying its
 * SunCostDelta.
 */
namespace BravoNor.Game
{
    using Engine.Records;
    
    public class ModifySunCostRecordProcessor
    {
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue
        {
            private get;
            set;
        }

        [Inject]
        public EffectAnimationFactory AnimationFactory
        {
            private get;
            set;
        }
        
        public virtual void ProcessRecord(ModifySunCostRecord record)
        {
            ModifySunCostAnimation animation = AnimationFactory.CreateEffectAnimation<ModifySunCostAnimation>();
            // TargetId is reached by viewing the record as an EffectRecord.
            animation.CardId = (record as EffectRecord).TargetId;
            animation.SunCostDelta = record.SunCostDelta;
            EffectAnimationQueue.AddAnimation(animation);
        }
    }
}
