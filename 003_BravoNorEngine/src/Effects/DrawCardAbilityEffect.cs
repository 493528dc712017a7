namespace BravoNor.Engine.Effects
{
    /// <summary>
    /// Ability step that leads to DrawAmount DrawCardEffects for the target player.
    /// </summary>
    public class DrawCardAbilityEffect : NonBlockingEffect
    {
        public int DrawAmount = 0;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            base.HandleReturnToPool(instanceManager);
            DrawAmount = 0;
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            base.DeepCopyFrom(source, instanceManager);
            var other = (DrawCardAbilityEffect)source;
            DrawAmount = other.DrawAmount;
        }
    }
}
