namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity with health above 0 that is not dead.
    /// </summary>
    public class IsAliveQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.IsAlive(entity);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
