/*
 * Descriptor component storing one damage amount and turning it into a pooled AttackInLaneEffect
 * on demand; reset and copy touch only that field.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class AttackInLaneEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public int DamageAmount;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DamageAmount = 0;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            // The effect comes from the pool and receives this descriptor's amount, e.g.
            // DamageAmount 3 yields an effect with DamageAmount 3.
            var effect = instances.Acquire<AttackInLaneEffect>();
            effect.DamageAmount = DamageAmount;
            return effect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DamageAmount = ((AttackInLaneEffectDescriptor)source).DamageAmount;
        }
    }
}
