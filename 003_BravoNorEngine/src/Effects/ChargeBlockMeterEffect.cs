namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Charges the target hero's block meter by ChargeAmount.
    /// </summary>
    public class ChargeBlockMeterEffect : NonBlockingEffect
    {
        public int ChargeAmount = 0;

        /// <summary>
        /// Base state is cleared first. ChargeAmount then goes back to 0, so a reused effect
        /// charges nothing stale.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            ChargeAmount = 0;
        }

        /// <summary>
        /// source must be a ChargeBlockMeterEffect, or the cast throws.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (ChargeBlockMeterEffect)source;
            ChargeAmount = other.ChargeAmount;
        }
    }
}
