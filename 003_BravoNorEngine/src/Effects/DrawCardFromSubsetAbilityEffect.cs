namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Ability step that leads to DrawAmount draws from the tag subset Subset.
    /// </summary>
    public class DrawCardFromSubsetAbilityEffect : NonBlockingEffect
    {
        /// <summary>
        /// Subset is null until set, and null again after pooling. DrawAmount starts at 0.
        /// </summary>
        public string Subset;
        public int DrawAmount = 0;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Subset = null;
            DrawAmount = 0;
        }

        /// <summary>
        /// Subset is shared by reference with source. Strings are immutable, so sharing is enough
        /// for a deep copy.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (DrawCardFromSubsetAbilityEffect)source;
            Subset = other.Subset;
            DrawAmount = other.DrawAmount;
        }
    }
}
