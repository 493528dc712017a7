/*
 * Effect carrying an ability group id, -1 when unset. Copying takes the id from the source, and
 * pooling puts it back to -1 before the base class resets.
 */
namespace BravoNor.Engine.Effects
{
    public class TriggeredAbilityStartEffect : NonBlockingEffect
    {
        public int AbilityGroupId = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            AbilityGroupId = -1;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            AbilityGroupId = ((TriggeredAbilityStartEffect)source).AbilityGroupId;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
