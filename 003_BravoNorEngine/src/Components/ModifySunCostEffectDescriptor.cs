/*
 * Describes a sun cost change and its duration, and builds both the ModifySunCostEffect that
 * applies it and the RemoveModifySunCostEffect for removal. Both get the effect entity's id as
 * invariant-culture text for GroupId, giving the pair a common group id.
 */
using System.Globalization;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class ModifySunCostEffectDescriptor : RemovableEffectDescriptor, EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public int SunCostAmount;
        public EffectDuration BuffDuration;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Pooled instances have no cost change and a Permanent duration.
            SunCostAmount = 0;
            BuffDuration = EffectDuration.Permanent;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            var effect = instances.Acquire<ModifySunCostEffect>();
            // The amount is passed unchanged as SunCostDelta, e.g. -1 stays -1.
            effect.SunCostDelta = SunCostAmount;
            effect.GroupId = effectEntity.Id.ToString(CultureInfo.InvariantCulture);
            effect.BuffDuration = BuffDuration;
            return effect;
        }

        public Effect ToRemovalEffect(InstanceManager instances, Entity effectEntity)
        {
            // Removal carries only the GroupId; amount and duration are not passed.
            var effect = instances.Acquire<RemoveModifySunCostEffect>();
            effect.GroupId = effectEntity.Id.ToString(CultureInfo.InvariantCulture);
            return effect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            SunCostAmount = ((ModifySunCostEffectDescriptor)source).SunCostAmount;
            BuffDuration = ((ModifySunCostEffectDescriptor)source).BuffDuration;
        }
    }
}
