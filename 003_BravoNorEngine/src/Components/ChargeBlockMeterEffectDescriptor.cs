/*
 * Descriptor component storing a charge amount and converting it into a pooled
 * ChargeBlockMeterEffect; pooling resets the amount to zero and copying takes it over.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class ChargeBlockMeterEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public int ChargeAmount;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ChargeAmount = 0;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            // The pooled effect gets this descriptor's amount unchanged, e.g. ChargeAmount 2
            // produces an effect charging by 2.
            var effect = instances.Acquire<ChargeBlockMeterEffect>();
            effect.ChargeAmount = ChargeAmount;
            return effect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            ChargeAmount = ((ChargeBlockMeterEffectDescriptor)source).ChargeAmount;
        }
    }
}
