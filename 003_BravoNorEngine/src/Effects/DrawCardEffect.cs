namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Draws one card from DeckId into HandId; the handler sets all three ids.
    /// </summary>
    public class DrawCardEffect : NonBlockingEffect
    {
        /// <summary>
        /// All three ids hold -1 until the handler sets them, and HandleReturnToPool restores that
        /// -1.
        /// </summary>
        public int DrawnCardId = -1;
        public int HandId = -1;
        public int DeckId = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            DrawnCardId = -1;
            HandId = -1;
            DeckId = -1;
        }

        /// <summary>
        /// DrawnCardId is copied too, so the copy keeps which card was drawn and not only where
        /// from.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (DrawCardEffect)source;
            DrawnCardId = other.DrawnCardId;
            HandId = other.HandId;
            DeckId = other.DeckId;
        }
    }
}
