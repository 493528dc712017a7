namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Creates the card CardGuid for the target, face down when ForceFaceDown is set.
    /// </summary>
    public class CreateCardEffect : NonBlockingEffect
    {
        public int CardGuid = -1;
        public bool ForceFaceDown = false;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            CardGuid = -1;
            ForceFaceDown = false;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (CreateCardEffect)source;
            CardGuid = other.CardGuid;
            ForceFaceDown = other.ForceFaceDown;
        }
    }
}
