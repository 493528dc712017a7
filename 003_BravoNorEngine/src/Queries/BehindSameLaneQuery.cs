namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A fighter of the same player that stands behind the evaluating card (self) in its lane.
    /// </summary>
    public class BehindSameLaneQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return QueryHelper.GetOrderBehindSelf(entity, context) > 0;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
