/*
 * A DamageEffect that also records its original source, -1 when unset. Pooling and copying handle
 * that field first and then defer to DamageEffect.
 */
namespace BravoNor.Engine.Effects
{
    public class RedirectedDamageEffect : DamageEffect, RedirectedEffect
    {
        public int OriginalSource = -1;

        public override void HandleReturnToPool(InstanceManager instanceManager)
        {
            OriginalSource = -1;
            base.HandleReturnToPool(instanceManager);
        }

        public override void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            OriginalSource = ((RedirectedDamageEffect)source).OriginalSource;
            base.DeepCopyFrom(source, instanceManager);
        }
    }
}
