namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Moves the target card from DeckId to DiscardPileId.
    /// </summary>
    public class DiscardFromDeckEffect : NonBlockingEffect
    {
        /// <summary>
        /// HandleReturnToPool puts both ids back to -1, so a reused effect never keeps an old deck
        /// or pile id.
        /// </summary>
        public int DeckId = -1;
        public int DiscardPileId = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            DeckId = -1;
            DiscardPileId = -1;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            // source must be a DiscardFromDeckEffect, or the cast throws.
            base.DeepCopyFrom(source, instanceManager);
            var other = (DiscardFromDeckEffect)source;
            DeckId = other.DeckId;
            DiscardPileId = other.DiscardPileId;
        }
    }
}
