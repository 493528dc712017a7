namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// The target attacks in its lane for DamageAmount.
    /// </summary>
    public class AttackInLaneEffect : NonBlockingEffect
    {
        public int DamageAmount = 0;

        /// <summary>
        /// Base state is cleared first. DamageAmount then goes back to 0, so a reused effect
        /// carries no leftover damage.
        /// </summary>
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            DamageAmount = 0;
        }

        /// <summary>
        /// source must be an AttackInLaneEffect, or the cast throws.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (AttackInLaneEffect)source;
            DamageAmount = other.DamageAmount;
        }
    }
}
