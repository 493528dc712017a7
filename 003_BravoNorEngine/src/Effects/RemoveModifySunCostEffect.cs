/*
 * Effect carrying a GroupId string, copied on clone and cleared when pooled.
 */
namespace BravoNor.Engine.Effects
{
    public class RemoveModifySunCostEffect : NonBlockingEffect
    {
        public string GroupId;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            // Reset to the empty string, whereas a new instance holds null, so code reading it may
            // see either.
            GroupId = string.Empty;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            GroupId = ((RemoveModifySunCostEffect)source).GroupId;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
