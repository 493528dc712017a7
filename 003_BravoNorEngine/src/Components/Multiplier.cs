/*
 * Abstract base holding an integer divider that defaults to 1; subclasses override the virtual
 * reset and copy and call the base to keep it.
 */
namespace BravoNor.Engine.Components
{
    public abstract class Multiplier : Component, Poolable, DeepCopyable
    {
        public const int DEFAULT_DIVIDER = 1;
        public int Divider = DEFAULT_DIVIDER;

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
            Divider = DEFAULT_DIVIDER;
        }

        public virtual void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Divider = ((Multiplier)source).Divider;
        }
    }
}
