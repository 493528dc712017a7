/*
 * Effect carrying the name of a card subset as a string. DeepCopyFrom copies it, and pooling sets
 * it back to null, which matches a new instance.
 */
namespace BravoNor.Engine.Effects
{
    public class TransformIntoCardFromSubsetEffect : NonBlockingEffect
    {
        public string Subset;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            Subset = null;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Subset = ((TransformIntoCardFromSubsetEffect)source).Subset;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
