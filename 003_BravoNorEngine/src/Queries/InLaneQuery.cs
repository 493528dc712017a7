using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card that stands in at least one lane.
    /// </summary>
    public class InLaneQuery : EntityQuery
    {
        /// <summary>
        /// A LaneElement with an empty LaneIds list does not count. One lane id is enough.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            LaneElement element = entity.GetComponent<LaneElement>();
            return element != null && element.LaneIds.Count > 0;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
