using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A lane where the evaluating card (self) can be placed: its player has no fighter there yet, or
    /// one that leaves room for a team-up, and a water lane takes only aquatic cards.
    /// </summary>
    public class OpenLaneQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Lane lane = entity.GetComponent<Lane>();
            Entity self = context.GetSelfEntity();
            if (lane == null || self == null)
            {
                return false;
            }
            if (entity.HasComponent<WaterTerrain>() && !self.HasComponent<Aquatic>())
            {
                return false;
            }
            int fighters = lane.GetNumFightersForPlayer(QueryHelper.GetPlayerId(self));
            return fighters == 0 || (self.HasComponent<Teamup>() && fighters < Teamup.MAX_TEAMUP_CARDS_PER_LANE);
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
