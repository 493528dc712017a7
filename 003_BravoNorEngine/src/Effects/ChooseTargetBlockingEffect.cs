namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Holds the queue until the player has picked the targets of the effect entity for Phase.
    /// </summary>
    public class ChooseTargetBlockingEffect : BlockingEffect
    {
        public TargetingPhase Phase = TargetingPhase.Primary;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            Phase = TargetingPhase.Primary;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (ChooseTargetBlockingEffect)source;
            Phase = other.Phase;
        }
    }
}
