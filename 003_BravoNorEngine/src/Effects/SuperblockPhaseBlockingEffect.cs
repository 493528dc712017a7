namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Blocking effect for the superblock phase that carries the drawn card id.
    /// </summary>
    public class SuperblockPhaseBlockingEffect : BlockingEffect
    {
        /// <summary>
        /// No initializer, so a new instance starts at 0; only pooling sets the field to -1.
        /// </summary>
        public int DrawnCardId;
        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            DrawnCardId = -1;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DrawnCardId =  ((SuperblockPhaseBlockingEffect)source).DrawnCardId;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
