namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Matches what its inner query does not match.
    /// </summary>
    public class NotQuery : EntityQuery
    {
        public EntityQuery Query;

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return !Query.Matches(entity, context);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            if (Query != null)
            {
                instanceManager.Return(Query);
                Query = null;
            }
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (NotQuery)source;
            Query = null;
            if (other.Query != null)
            {
                // A separate pooled query of the same runtime type, so the copies never share one.
                Query = (EntityQuery)instanceManager.Acquire(other.Query.GetType());
                Query.DeepCopyFrom(other.Query, instanceManager);
            }
        }
    }
}
