using BravoNor.Engine.Effects;

namespace BravoNor.Engine.Components
{
    /// <summary>
    /// Puts AmountToCreate copies of the card CardGuid into a deck at DeckPosition.
    /// </summary>
    public class CreateCardInDeckEffectDescriptor : EffectDescriptor, Component, Poolable, DeepCopyable
    {
        /// <summary>
        /// CardGuid starts at Card.INVALID_CARD_GUID, and HandleReturnToPool puts it back to that
        /// same value.
        /// </summary>
        public int CardGuid = Card.INVALID_CARD_GUID;
        public int AmountToCreate;
        public DeckPosition DeckPosition;

        /// <summary>
        /// Clears every field, so a descriptor taken from the pool again carries nothing over from
        /// its last use.
        /// </summary>
        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            CardGuid = Card.INVALID_CARD_GUID;
            AmountToCreate = 0;
            DeckPosition = DeckPosition.Top;
        }

        /// <summary>
        /// The effect also comes from the pool and gets all three values. A field added here must
        /// also be copied in DeepCopyFrom and cleared in HandleReturnToPool.
        /// </summary>
        public Effect ToEffect(InstanceManager instances, Entity effectEntity)
        {
            var effect = instances.Acquire<CreateCardInDeckEffect>();
            effect.CardGuid = CardGuid;
            effect.AmountToCreate = AmountToCreate;
            effect.DeckPosition = DeckPosition;
            return effect;
        }

        /// <summary>
        /// source must be a CreateCardInDeckEffectDescriptor, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            CardGuid = ((CreateCardInDeckEffectDescriptor)source).CardGuid;
            AmountToCreate = ((CreateCardInDeckEffectDescriptor)source).AmountToCreate;
            DeckPosition = ((CreateCardInDeckEffectDescriptor)source).DeckPosition;
        }
    }
}
