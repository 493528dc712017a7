namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Heals the target by HealAmount.
    /// </summary>
    public class HealEffect : NonBlockingEffect
    {
        /// <summary>
        /// HandleReturnToPool restores this 0, so a reused effect heals nothing stale.
        /// </summary>
        public int HealAmount = 0;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            HealAmount = 0;
        }

        /// <summary>
        /// source must be a HealEffect, or the cast throws.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (HealEffect)source;
            HealAmount = other.HealAmount;
        }
    }
}
