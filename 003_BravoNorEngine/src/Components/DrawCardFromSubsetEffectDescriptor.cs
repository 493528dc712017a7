/*
 * Descriptor component holding a subset name and a draw count, which ToEffect copies onto a pooled
 * DrawCardFromSubsetAbilityEffect.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class DrawCardFromSubsetEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        public string Subset;
        public int DrawAmount;

        /// <summary>
        /// Pooling leaves a null subset and zero draws, the same as a new instance.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Subset = null;
            DrawAmount = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Subset = ((DrawCardFromSubsetEffectDescriptor)source).Subset;
            DrawAmount = ((DrawCardFromSubsetEffectDescriptor)source).DrawAmount;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            // Both values are passed unchanged, e.g. Subset null and DrawAmount 0 after pooling
            // reach the effect as null and 0.
            var effect = instances.Acquire<DrawCardFromSubsetAbilityEffect>();
            effect.Subset = Subset;
            effect.DrawAmount = DrawAmount;
            return effect;
        }
    }
}
