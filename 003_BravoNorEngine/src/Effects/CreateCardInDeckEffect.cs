namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Creates AmountToCreate copies of the card CardGuid in the target player's deck at
    /// DeckPosition.
    /// </summary>
    public class CreateCardInDeckEffect : NonBlockingEffect
    {
        /// <summary>
        /// These starting values are the ones HandleReturnToPool restores, so a pooled effect
        /// matches a newly built one.
        /// </summary>
        public int CardGuid = -1;
        public int AmountToCreate = 0;
        public DeckPosition DeckPosition = DeckPosition.Top;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            CardGuid = -1;
            AmountToCreate = 0;
            DeckPosition = DeckPosition.Top;
        }

        /// <summary>
        /// source must be a CreateCardInDeckEffect. All three fields are value types, so the copy
        /// shares nothing with source.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (CreateCardInDeckEffect)source;
            CardGuid = other.CardGuid;
            AmountToCreate = other.AmountToCreate;
            DeckPosition = other.DeckPosition;
        }
    }
}
