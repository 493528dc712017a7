using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// The lane whose combat order index is LaneIndex.
    /// </summary>
    public class LaneOfIndexQuery : EntityQuery
    {
        public int LaneIndex;

        /// <summary>
        /// Matches on the lane's CombatOrderIndex, not its entity id. A non-lane entity never
        /// matches, and a reset query looks for index 0.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Lane lane = entity.GetComponent<Lane>();
            return lane != null && lane.CombatOrderIndex == LaneIndex;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            LaneIndex = 0;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (LaneOfIndexQuery)source;
            LaneIndex = other.LaneIndex;
        }
    }
}
