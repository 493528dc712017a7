using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A card standing in a lane where no other player has a fighter.
    /// </summary>
    public class InUnopposedLaneQuery : EntityQuery
    {
        /// <summary>
        /// True at the first lane with no fighters of another player. Ids that are not a Lane, or
        /// equal the entity's own id, are skipped. No lanes gives false.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            int playerId = QueryHelper.GetPlayerId(entity);
            foreach (int laneId in QueryHelper.GetLaneIds(entity))
            {
                Lane lane = context.Model.GetComponentByEntityId<Lane>(laneId);
                if (lane != null && laneId != entity.Id && lane.GetFightersNotForPlayer(playerId).Count == 0)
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
