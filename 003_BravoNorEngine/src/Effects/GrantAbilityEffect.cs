using BravoNor.Engine.Components;

namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Grants the ability GrantableAbilityType to the target for Duration; RemoveGrantAbilityEffect
    /// takes it away.
    /// </summary>
    public class GrantAbilityEffect : NonBlockingEffect
    {
        /// <summary>
        /// None and Permanent are both the starting values and the values HandleReturnToPool
        /// restores.
        /// </summary>
        public GrantableAbilityType GrantableAbilityType = GrantableAbilityType.None;
        public EffectDuration Duration = EffectDuration.Permanent;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            GrantableAbilityType = GrantableAbilityType.None;
            Duration = EffectDuration.Permanent;
        }

        /// <summary>
        /// Both fields are enums, so copying them by value fully separates the copy from source.
        /// </summary>
        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (GrantAbilityEffect)source;
            GrantableAbilityType = other.GrantableAbilityType;
            Duration = other.Duration;
        }
    }
}
