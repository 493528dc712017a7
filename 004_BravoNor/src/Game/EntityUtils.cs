using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Ownership, lane and player tests on entities by id.
    /// </summary>
    public class EntityUtils
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public bool IsType<T>(int entityId) where T : class, Component
        {
            return Model.GetComponentByEntityId<T>(entityId) != null;
        }

        /// <summary>
        /// For callers already holding the entity; this version needs no model lookup.
        /// </summary>
        public static bool IsType<T>(Entity entity) where T : class, Component
        {
            return entity.HasComponent<T>();
        }

        /// <summary>
        /// A player owns itself; -1 for an entity without owner.
        /// </summary>
        public int GetOwnerId(int entityId)
        {
            // The Player check comes first, so a player is its own owner whatever Owner says.
            if (IsType<Player>(entityId))
            {
                return entityId;
            }
            Owner owner = Model.GetComponentByEntityId<Owner>(entityId);
            return owner == null ? -1 : owner.OwnerId;
        }

        public bool AreAllies(int firstEntityId, int secondEntityId)
        {
            int owner = GetOwnerId(firstEntityId);
            // Two entities with no owner both give -1 but are never allies.
            return owner != -1 && owner == GetOwnerId(secondEntityId);
        }

        public bool IsLane(int entityId)
        {
            return IsType<Lane>(entityId);
        }

        public LaneType GetLaneType(int laneId)
        {
            Entity lane = Model.GetEntityById(laneId);
            // An unknown id gives None instead of failing.
            return lane == null ? LaneType.None : LaneUtils.GetLaneTypeFromEntity(lane);
        }

        /// <summary>
        /// The lane a fighter stands in, or -1.
        /// </summary>
        public int GetLaneIdForFighter(int fighterId)
        {
            // Scans every entity, so the cost grows with the model. The first lane holding the
            // fighter wins.
            foreach (Entity entity in Model.GetAllEntities())
            {
                Lane lane = entity.GetComponent<Lane>();
                if (lane != null && lane.ContainsFighter(fighterId))
                {
                    return entity.Id;
                }
            }
            return -1;
        }

        public int GetPositionInLane(int fighterId)
        {
            int laneId = GetLaneIdForFighter(fighterId);
            // A fighter in no lane gives -1 without reading any Lane component.
            return laneId == -1 ? -1 : Model.GetComponentByEntityId<Lane>(laneId).GetOrderInLane(fighterId);
        }

        public int GetNumFightersInLaneForPlayer(int laneId, int playerId)
        {
            Lane lane = Model.GetComponentByEntityId<Lane>(laneId);
            return lane == null ? 0 : lane.GetNumFightersForPlayer(playerId);
        }

        public bool IsPlayerWithTurnTimer(int playerId)
        {
            return IsType<Player>(playerId) && IsType<TurnTimer>(playerId);
        }

        public bool IsPlayerThatCanMulligan(int playerId)
        {
            return IsType<Player>(playerId) && IsType<Mulligan>(playerId);
        }
    }
}
