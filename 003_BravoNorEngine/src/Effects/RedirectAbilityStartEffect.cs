/*
 * Effect carrying an ability group id and the original source id. Both are -1 when unset and go
 * back to -1 on return to the pool.
 */
namespace BravoNor.Engine.Effects
{
    public class RedirectAbilityStartEffect : NonBlockingEffect
    {
        public int AbilityGroupId = -1;
        public int OriginalSourceId = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            AbilityGroupId = -1;
            OriginalSourceId = -1;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            // Both values are copied before the base class copies its own state.
            AbilityGroupId = ((RedirectAbilityStartEffect)source).AbilityGroupId;
            OriginalSourceId = ((RedirectAbilityStartEffect)source).OriginalSourceId;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
