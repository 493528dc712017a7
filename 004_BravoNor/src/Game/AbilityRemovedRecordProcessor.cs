/*
 * Turns an ability-removed record into a queued effect animation. The target id read from the
 * record is looked up through the entity view mapper as an ability-grantable view, and the target
 * builds the removal animation from the factory and the ability type. The animation is then
 * appended to the shared effect animation queue. All three injected properties must be set before
 * ProcessRecord runs.
 */
using BravoNor.Engine.Components;
using BravoNor.Engine.Records;

namespace BravoNor.Game
{
    public class AbilityRemovedRecordProcessor
    {
        public AbilityRemovedRecordProcessor()
        {
        }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory
        {
            private get;
            set;
        }

        [Inject]
        public EffectAnimationQueue EffectAnimationQueue
        {
            private get;
            set;
        }

        [Inject]
        public EntityViewMapper EntityViewMapper
        {
            private get;
            set;
        }

        public virtual void ProcessRecord(AbilityRemovedRecord record)
        {
            int entityId = record.GetInt(RecordKey.TargetId);
            AbilityGrantableTarget target = EntityViewMapper.GetViewObject<AbilityGrantableTarget>(entityId);
            // None is passed as the fallback ability type, so the target is still asked for an
            // animation when that key yields nothing.
            GrantableAbilityType abilityType = record.GetValue<GrantableAbilityType>(RecordKey.GrantableAbilityType, GrantableAbilityType.None);
            EffectAnimation animation = target.CreateAbilityRemovedAnimation(EffectAnimationFactory, abilityType);
            EffectAnimationQueue.AddAnimation(animation);
        }
    }
}
