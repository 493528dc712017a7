/*
 * Describes granting an ability type for a duration. ToEffect yields a pooled GrantAbilityEffect
 * and ToRemovalEffect a pooled RemoveGrantAbilityEffect, both carrying the same type and duration
 * pair.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class GrantAbilityEffectDescriptor : RemovableEffectDescriptor, EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public GrantableAbilityType GrantableAbilityType;
        public EffectDuration Duration;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // None is the ability type after pooling, with Permanent as the duration.
            this.GrantableAbilityType = GrantableAbilityType.None;
            Duration = EffectDuration.Permanent;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            var effect = instances.Acquire<GrantAbilityEffect>();
            effect.GrantableAbilityType = GrantableAbilityType;
            effect.Duration = Duration;
            return effect;
        }

        public Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity)
        {
            // The removal effect gets the type and duration and no group id, whereas
            // ModifySunCostEffectDescriptor's removal carries only a group id.
            var effect = instances.Acquire<RemoveGrantAbilityEffect>();
            effect.GrantableAbilityType = GrantableAbilityType;
            effect.Duration = Duration;
            return effect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            GrantableAbilityType = ((GrantAbilityEffectDescriptor)source).GrantableAbilityType;
            Duration = ((GrantAbilityEffectDescriptor)source).Duration;
        }
    }
}
