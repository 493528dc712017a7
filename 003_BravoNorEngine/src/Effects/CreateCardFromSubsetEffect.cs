namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Creates a random card of the tag subset Subset, face down when ForceFaceDown is set.
    /// </summary>
    public class CreateCardFromSubsetEffect : NonBlockingEffect
    {
        public string Subset;
        public bool ForceFaceDown = false;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Subset = null;
            ForceFaceDown = false;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (CreateCardFromSubsetEffect)source;
            Subset = other.Subset;
            ForceFaceDown = other.ForceFaceDown;
        }
    }
}
