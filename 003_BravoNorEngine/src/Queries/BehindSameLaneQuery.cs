using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A fighter of the same player that stands behind the evaluating card (self) in its lane.
    /// </summary>
    public class BehindSameLaneQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Entity self = context.GetSelfEntity();
            if (self == null || entity.Id == self.Id || QueryHelper.GetPlayerId(entity) != QueryHelper.GetPlayerId(self))
            {
                return false;
            }
            foreach (int laneId in QueryHelper.GetLaneIds(self))
            {
                int order = QueryHelper.GetOrderInLane(entity, laneId, context.Model);
                if (order >= 0 && order > QueryHelper.GetOrderInLane(self, laneId, context.Model))
                {
                    return true;
                }
            }
            return false;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
