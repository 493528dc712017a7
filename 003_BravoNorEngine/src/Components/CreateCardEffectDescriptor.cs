/*
 * Descriptor component naming one card guid and a face-down flag, which ToEffect copies onto a
 * pooled CreateCardEffect; reset and copy keep both fields together.
 */
using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    public class CreateCardEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        /// <summary>
        /// Starts at the -1 sentinel, so an unset descriptor fails Card.ValidId.
        /// </summary>
        public int CardGuid = Card.INVALID_CARD_GUID;
        public bool ForceFaceDown = false;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardGuid = Card.INVALID_CARD_GUID;
            ForceFaceDown = false;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            CardGuid = ((CreateCardEffectDescriptor) source).CardGuid;
            ForceFaceDown = ((CreateCardEffectDescriptor)source).ForceFaceDown;
        }

        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            // Both fields are copied as they stand, so an unset descriptor produces an effect with
            // guid -1 and ForceFaceDown false.
            var effect = instances.Acquire<CreateCardEffect>();
            effect.CardGuid = CardGuid;
            effect.ForceFaceDown = ForceFaceDown;
            return effect;
        }
    }
}
