using BravoNor.Engine.Components.Data;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Adds Amount sun to the target's sun counter as a modifier of group GroupId, which lasts
    /// for Duration and applies from ActivationTime.
    /// </summary>
    public class GainSunEffect : NonBlockingEffect
    {
        public int Amount = 0;
        public EffectDuration Duration = EffectDuration.Permanent;
        public ActivationTime ActivationTime = ActivationTime.Immediate;
        public string GroupId;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Amount = 0;
            Duration = EffectDuration.Permanent;
            ActivationTime = ActivationTime.Immediate;
            GroupId = null;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (GainSunEffect)source;
            Amount = other.Amount;
            Duration = other.Duration;
            ActivationTime = other.ActivationTime;
            GroupId = other.GroupId;
        }
    }
}
