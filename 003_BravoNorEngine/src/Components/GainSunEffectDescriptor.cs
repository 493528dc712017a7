/*
 * Descriptor component for gaining sun: an amount, a duration and an activation time, which
 * ToEffect copies onto a pooled GainSunEffect along with a group id built from the effect entity.
 */
using System.Globalization;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class GainSunEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public int Amount;
        public EffectDuration Duration;
        public ActivationTime ActivationTime;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Amount = 0;
            // Pooled instances fall back to a Permanent duration and Immediate activation.
            Duration = EffectDuration.Permanent;
            ActivationTime = ActivationTime.Immediate;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var srcDescriptor = (GainSunEffectDescriptor)source;
            Amount = srcDescriptor.Amount;
            Duration = srcDescriptor.Duration;
            ActivationTime = srcDescriptor.ActivationTime;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            var effect = instances.Acquire<GainSunEffect>();
            effect.Amount = Amount;
            effect.Duration = Duration;
            effect.ActivationTime = ActivationTime;
            // GroupId is the entity id as invariant-culture text, e.g. id 42 gives "42", so every
            // effect made from the same entity shares one group whatever the locale.
            effect.GroupId = effectEntity.Id.ToString(CultureInfo.InvariantCulture);
            return effect;
        }
    }
}
