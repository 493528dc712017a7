using System.Collections.Generic;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A query made of child queries; the subclasses say how the children's answers combine. The
    /// children are owned: they go back to the pool with this query and are copied by type.
    /// </summary>
    public abstract class CompositeQuery : EntityQuery
    {
        public readonly List<EntityQuery> Queries = new List<EntityQuery>();

        public void AddQuery(EntityQuery query)
        {
            Queries.Add(query);
        }

        public abstract bool Matches(Entity entity, EntityQueryContext context);

        public virtual void HandleReturnToPool(InstanceManager instanceManager)
        {
            foreach (EntityQuery query in Queries)
            {
                instanceManager.Return(query);
            }
            Queries.Clear();
        }

        public virtual void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            Queries.Clear();
            foreach (EntityQuery query in ((CompositeQuery)source).Queries)
            {
                var copy = (EntityQuery)instanceManager.Acquire(query.GetType());
                copy.DeepCopyFrom(query, instanceManager);
                Queries.Add(copy);
            }
        }
    }
}
