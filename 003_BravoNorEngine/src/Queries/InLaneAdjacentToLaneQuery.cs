using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that stands in a lane next to the target lane of the effect, on Side.
    /// </summary>
    public class InLaneAdjacentToLaneQuery : EntityQuery
    {
        public InAdjacentLaneQuery.Direction Side;

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            return !entity.HasComponent<Lane>() && QueryHelper.IsInLaneAdjacentTo(entity, context.GetTargetEntity(), Side, context.Model);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            Side = InAdjacentLaneQuery.Direction.Any;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (InLaneAdjacentToLaneQuery)source;
            Side = other.Side;
        }
    }
}
