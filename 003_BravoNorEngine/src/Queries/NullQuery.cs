namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Matches nothing.
    /// </summary>
    public class NullQuery : EntityQuery
    {
        /// <summary>
        /// Always false, whatever the entity or context, and it holds no state to reset or copy.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return false;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
