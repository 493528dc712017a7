/*
 * Stores a damage amount and converts it into a DamageEffect: ToEffect acquires an effect instance
 * from the InstanceManager and copies DamageAmount onto it, so the descriptor keeps its own value.
 * Reset zeroes the amount and deep copy takes it from the source.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;


namespace BravoNor.Engine.Components
{
    public class DamageEffectDescriptor : EffectDescriptor
    {
        public int DamageAmount;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DamageAmount = 0;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            DamageEffect damageEffect = instances.Acquire<DamageEffect>();
            damageEffect.DamageAmount = DamageAmount;

            return damageEffect;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DamageAmount = ( (DamageEffectDescriptor) source ).DamageAmount;
        }
    }
}
