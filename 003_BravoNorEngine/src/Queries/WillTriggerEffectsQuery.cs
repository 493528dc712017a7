using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that has effect entities and is not dead, so its effects can still trigger.
    /// </summary>
    public class WillTriggerEffectsQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.HasEffectEntities(entity) && !entity.HasComponent<Dead>();
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
