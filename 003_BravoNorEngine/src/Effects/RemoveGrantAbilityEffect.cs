/*
 * Effect carrying a grantable ability type and a duration. Pooling resets them to None and
 * Permanent.
 */
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Effects
{
    public class RemoveGrantAbilityEffect : NonBlockingEffect
    {
        public GrantableAbilityType GrantableAbilityType;
        public EffectDuration Duration;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            GrantableAbilityType = GrantableAbilityType.None;
            Duration = EffectDuration.Permanent;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            // Both fields are enum values, so they are copied by value before the base class
            // copies its own state.
            GrantableAbilityType = ((RemoveGrantAbilityEffect)source).GrantableAbilityType;
            Duration = ((RemoveGrantAbilityEffect)source).Duration;

            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
