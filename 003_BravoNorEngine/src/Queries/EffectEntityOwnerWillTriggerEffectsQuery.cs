using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An effect entity whose card will still trigger its effects (see WillTriggerEffectsQuery).
    /// </summary>
    public class EffectEntityOwnerWillTriggerEffectsQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Entity owner = QueryHelper.GetEffectEntityOwner(entity, context);
            return owner != null && QueryHelper.HasEffectEntities(owner) && !owner.HasComponent<Dead>();
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
