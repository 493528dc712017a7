using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A player that has fighters in some lane (a lane's active players).
    /// </summary>
    public class IsActiveQuery : EntityQuery
    {
        /// <summary>
        /// Only Player entities can match. Every entity in the model is scanned, and the first lane
        /// with any fighter of this player gives true.
        /// </summary>
        public bool Matches(Entity entity, EntityQueryContext context)
        {
            if (!entity.HasComponent<Player>())
            {
                return false;
            }
            foreach (Entity other in context.Model.GetAllEntities())
            {
                Lane lane = other.GetComponent<Lane>();
                if (lane != null && lane.GetNumFightersForPlayer(entity.Id) > 0)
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
