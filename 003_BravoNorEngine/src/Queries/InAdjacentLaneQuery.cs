using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that stands in a lane next to a lane of the evaluating card (self), on Side.
    /// </summary>
    public class InAdjacentLaneQuery : EntityQuery
    {
        public InAdjacentLaneQuery.Direction Side;

        /// <summary>
        /// Which neighbour counts: Left is the lane with the next lower combat order index, Right
        /// the next higher one, Any either.
        /// </summary>
        public enum Direction
        {
            Any,
            Left,
            Right
        }

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return !entity.HasComponent<Lane>() && QueryHelper.IsInLaneAdjacentTo(entity, context.GetSelfEntity(), Side, context.Model);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Side = InAdjacentLaneQuery.Direction.Any;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (InAdjacentLaneQuery)source;
            Side = other.Side;
        }
    }
}
