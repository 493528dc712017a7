using System;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// An entity without a component of ComponentType; the opposite of HasComponentQuery.
    /// </summary>
    public class LacksComponentQuery : EntityQuery
    {
        public Type ComponentType;

        /// <summary>
        /// Only ComponentType is checked. Pooling leaves it null, so set it before use.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return !entity.HasComponent(ComponentType);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            ComponentType = null;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (LacksComponentQuery)source;
            ComponentType = other.ComponentType;
        }
    }
}
