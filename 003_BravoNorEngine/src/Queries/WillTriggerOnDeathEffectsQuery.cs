using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that has effect entities and is dead or marked for death, so its death effects trigger.
    /// </summary>
    public class WillTriggerOnDeathEffectsQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.HasEffectEntities(entity) && (entity.HasComponent<Dead>() || entity.HasComponent<MarkedForDeath>());
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
