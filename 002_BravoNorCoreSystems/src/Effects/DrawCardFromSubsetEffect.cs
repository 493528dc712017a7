namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Draws one card chosen at random from the cards tagged Subset into the hand HandId; the
    /// handler sets DrawnCardId, which stays -1 when nothing was drawn.
    /// </summary>
    public class DrawCardFromSubsetEffect : NonBlockingEffect
    {
        public string Subset;
        public int HandId = -1;
        public int DrawnCardId = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Subset = null;
            HandId = -1;
            DrawnCardId = -1;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (DrawCardFromSubsetEffect)source;
            Subset = other.Subset;
            HandId = other.HandId;
            DrawnCardId = other.DrawnCardId;
        }
    }
}
