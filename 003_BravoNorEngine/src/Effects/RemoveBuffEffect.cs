/*
 * Effect carrying a GroupId string.
 */
namespace BravoNor.Engine.Effects
{
    public class RemoveBuffEffect : NonBlockingEffect
    {
        public string GroupId;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            // A new instance starts with a null GroupId, but a pooled one is reset to the empty
            // string, so code reading it may see either.
            base.HandleReturnToPool(instanceManager);
            GroupId = string.Empty;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            GroupId = ((RemoveBuffEffect)source).GroupId;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
