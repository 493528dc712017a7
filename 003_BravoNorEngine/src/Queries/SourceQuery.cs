namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// The source of the effect being evaluated.
    /// </summary>
    public class SourceQuery : EntityQuery
    {
        /// <summary>
        /// Matches by id against context.SourceId. It has no fields, so pooling and copying do
        /// nothing.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.Id == context.SourceId;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
