using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that stands in the lane that is the target of the effect.
    /// </summary>
    public class InLaneSameAsLaneQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            LaneElement element = entity.GetComponent<LaneElement>();
            return element != null && element.LaneIds.Contains(context.TargetId);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
