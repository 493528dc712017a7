/*
 * Carries a heal amount and turns it into a HealEffect: ToEffect acquires the effect from the
 * InstanceManager and copies HealAmount onto it; reset zeroes the amount and deep copy copies it.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class HealEffectDescriptor : EffectDescriptor
    {
        public int HealAmount;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            HealAmount = 0;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            HealEffect healEffect = instances.Acquire<HealEffect>();
            healEffect.HealAmount = HealAmount;

            return healEffect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            HealAmount = ( (HealEffectDescriptor) source ).HealAmount;
        }
    }
}
