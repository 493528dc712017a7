namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// The target of the effect being evaluated.
    /// </summary>
    public class TargetQuery : EntityQuery
    {
        /// <summary>
        /// Matches by id against context.TargetId. It has no fields, so pooling and copying do
        /// nothing.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.Id == context.TargetId;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
