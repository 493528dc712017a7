using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A lane next to a lane of the evaluating card (self), on Side.
    /// </summary>
    public class AdjacentLaneQuery : EntityQuery
    {
        public InAdjacentLaneQuery.Direction Side;

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return entity.HasComponent<Lane>() && QueryHelper.IsInLaneAdjacentTo(entity, context.GetSelfEntity(), Side, context.Model);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Side = InAdjacentLaneQuery.Direction.Any;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (AdjacentLaneQuery)source;
            Side = other.Side;
        }
    }
}
