/*
 * Descriptor component naming a card subset by string plus a face-down flag, copied onto a pooled
 * CreateCardFromSubsetEffect by ToEffect.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class CreateCardFromSubsetEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public string Subset;
        public bool ForceFaceDown = false;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            // Null marks no subset after pooling, matching a new instance, since the field has no
            // initializer.
            Subset = null;
            ForceFaceDown = false;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Subset = ((CreateCardFromSubsetEffectDescriptor) source).Subset;
            ForceFaceDown = ((CreateCardFromSubsetEffectDescriptor)source).ForceFaceDown;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            // Subset and flag are passed as they stand, so a null subset reaches the effect as
            // null.
            var effect = instances.Acquire<CreateCardFromSubsetEffect>();
            effect.Subset = Subset;
            effect.ForceFaceDown = ForceFaceDown;
            return effect;
        }
    }
}
