namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Adds AttackAmount and HealthAmount to the target as modifiers of group GroupId, which last
    /// for BuffDuration; RemoveBuffEffect takes them away.
    /// </summary>
    public class BuffEffect : NonBlockingEffect
    {
        public int AttackAmount = 0;
        public int HealthAmount = 0;
        public string GroupId;
        public EffectDuration BuffDuration = EffectDuration.Permanent;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            AttackAmount = 0;
            HealthAmount = 0;
            GroupId = null;
            BuffDuration = EffectDuration.Permanent;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (BuffEffect)source;
            AttackAmount = other.AttackAmount;
            HealthAmount = other.HealthAmount;
            GroupId = other.GroupId;
            BuffDuration = other.BuffDuration;
        }
    }
}
