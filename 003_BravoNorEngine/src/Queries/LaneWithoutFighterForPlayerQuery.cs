using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A lane where the player of the evaluating card (self) has no fighter.
    /// </summary>
    public class LaneWithoutFighterForPlayerQuery : EntityQuery
    {
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            Lane lane = entity.GetComponent<Lane>();
            return lane != null && lane.GetNumFightersForPlayer(QueryHelper.GetPlayerId(context.GetSelfEntity())) == 0;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
        }
    }
}
