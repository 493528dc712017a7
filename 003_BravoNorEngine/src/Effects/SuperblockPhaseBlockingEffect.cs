namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Blocking effect for the superblock phase that carries the drawn card id.
    /// </summary>
    public class SuperblockPhaseBlockingEffect : BlockingEffect
    {
        /// <summary>
        /// -1 means no card drawn, both on a new instance and after pooling.
        /// </summary>
        public int DrawnCardId = -1;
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
