/*
 * Stores an ability group id on an entity, with -1 as the unset value both on construction and
 * after pooling.
 */
namespace BravoNor.Engine.Components
{
    public class EffectEntityGrouping : Component, Poolable, DeepCopyable
    {
        public int AbilityGroupId = -1;

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            AbilityGroupId = -1;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            AbilityGroupId = ((EffectEntityGrouping)source).AbilityGroupId;
        }
    }
}
