/*
 * Stores a splash damage amount, zero after pooling and copied as a plain integer.
 */
namespace BravoNor.Engine.Components
{
    public class SplashDamage : Component, Poolable, DeepCopyable
    {
        public int DamageAmount;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            DamageAmount = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            DamageAmount = ((SplashDamage)source).DamageAmount;
        }
    }
}
