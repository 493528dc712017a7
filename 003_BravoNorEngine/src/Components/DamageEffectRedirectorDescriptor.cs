/*
 * Has no data of its own; ToEffect builds a pooled RedirectedDamageEffect from the
 * DamageEffectRedirectorContext stored on the effect entity.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class DamageEffectRedirectorDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            // The effect entity must carry a DamageEffectRedirectorContext, filled via
            // FromOriginalEffect beforehand, for ToRedirectedEffect to have data to copy.
            var redirectorContext = effectEntity.GetComponent<DamageEffectRedirectorContext>();           
            var effect = instances.Acquire<RedirectedDamageEffect>();

            redirectorContext.ToRedirectedEffect(effect);

            return effect;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
