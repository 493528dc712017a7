using System;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity that holds a component of ComponentType, the type it was added under.
    /// </summary>
    public class HasComponentQuery : EntityQuery
    {
        public Type ComponentType;

        public HasComponentQuery()
        {
        }

        public HasComponentQuery(Type componentType)
        {
            ComponentType = componentType;
        }

        /// <summary>
        /// A pooled query for T; the caller returns it to the pool when done.
        /// </summary>
        public static HasComponentQuery GetInstance<T>(InstanceManager instances) where T : Component
        {
            HasComponentQuery query = instances.Acquire<HasComponentQuery>(false);
            query.ComponentType = typeof(T);
            return query;
        }

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent(ComponentType);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComponentType = null;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            ComponentType = ((HasComponentQuery)source).ComponentType;
        }
    }
}
