using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity with health whose health has dropped to 0 or below.
    /// </summary>
    public class ZeroHealthQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Health health = entity.GetComponent<Health>();
            return health != null && health.CalculateHealth() <= Health.HEALTH_FLOOR;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
