using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A fighter card: a card with both attack and health.
    /// </summary>
    public class FighterQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Card>() && entity.HasComponent<Attack>() && entity.HasComponent<Health>();
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
