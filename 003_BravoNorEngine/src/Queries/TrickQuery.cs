using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A trick card: a card that is not a fighter, so it lacks attack or health.
    /// </summary>
    public class TrickQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Card>() && !(entity.HasComponent<Attack>() && entity.HasComponent<Health>());
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
