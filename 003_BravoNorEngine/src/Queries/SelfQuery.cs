namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// The evaluating card itself.
    /// </summary>
    public class SelfQuery : EntityQuery
    {
        /// <summary>
        /// Compares ids only against context.SelfId, and reads no components.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.Id == context.SelfId;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
