namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Deals DamageAmount to the target. LaneId -1 means the damage is not tied to a lane.
    /// </summary>
    public class DamageEffect : NonBlockingEffect
    {
        public int DamageAmount = 0;
        public int LaneId = -1;
        public bool ShowParticleEffect = true;
        /// <summary>
        /// Whether this damage takes a hero's health to 0; DamageRecord carries it on.
        /// </summary>
        public bool WillKillHero = false;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            DamageAmount = 0;
            LaneId = -1;
            ShowParticleEffect = true;
            WillKillHero = false;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (DamageEffect)source;
            DamageAmount = other.DamageAmount;
            LaneId = other.LaneId;
            ShowParticleEffect = other.ShowParticleEffect;
            WillKillHero = other.WillKillHero;
        }
    }
}
