using System.Collections.Generic;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// Look-ups that several queries share: whose an entity is, where it stands and how the lanes
    /// lie next to each other.
    /// </summary>
    internal static class QueryHelper
    {
        /// <summary>
        /// A player is its own player; anything else belongs to its Owner. -1 when neither holds.
        /// </summary>
        public static int GetPlayerId(Entity entity)
        {
            if (entity == null)
            {
                return Entity.INVALID_ID;
            }
            if (entity.HasComponent<Player>())
            {
                return entity.Id;
            }
            Owner owner = entity.GetComponent<Owner>();
            return owner != null ? owner.OwnerId : Entity.INVALID_ID;
        }

        /// <summary>
        /// A lane stands in itself; a card stands in the lanes of its LaneElement. Empty for
        /// anything else.
        /// </summary>
        public static IList<int> GetLaneIds(Entity entity)
        {
            if (entity == null)
            {
                return new int[0];
            }
            if (entity.HasComponent<Lane>())
            {
                return new[] { entity.Id };
            }
            LaneElement element = entity.GetComponent<LaneElement>();
            return element != null ? element.LaneIds : new int[0];
        }

        public static bool SharesLane(Entity entity, Entity other)
        {
            IList<int> otherLanes = GetLaneIds(other);
            foreach (int laneId in GetLaneIds(entity))
            {
                if (otherLanes.Contains(laneId))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when some lane of the entity lies next to some lane of the other one on the given
        /// side of the other's lane; lanes are ordered by CombatOrderIndex.
        /// </summary>
        public static bool IsInLaneAdjacentTo(Entity entity, Entity other, InAdjacentLaneQuery.Direction side, EntityModel model)
        {
            foreach (int laneId in GetLaneIds(entity))
            {
                Lane lane = model.GetComponentByEntityId<Lane>(laneId);
                foreach (int otherLaneId in GetLaneIds(other))
                {
                    Lane otherLane = model.GetComponentByEntityId<Lane>(otherLaneId);
                    if (lane != null && otherLane != null && IsAdjacent(lane.CombatOrderIndex, otherLane.CombatOrderIndex, side))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        static bool IsAdjacent(int index, int fromIndex, InAdjacentLaneQuery.Direction side)
        {
            switch (side)
            {
                case InAdjacentLaneQuery.Direction.Left:
                    return index == fromIndex - 1;
                case InAdjacentLaneQuery.Direction.Right:
                    return index == fromIndex + 1;
                default:
                    return index == fromIndex - 1 || index == fromIndex + 1;
            }
        }

        /// <summary>
        /// Position of a fighter in its player's list of the lane, counted from the front; -1 when
        /// it is not a fighter of that lane.
        /// </summary>
        static int GetOrderInLane(Entity fighter, int laneId, EntityModel model)
        {
            Lane lane = model.GetComponentByEntityId<Lane>(laneId);
            return lane != null ? lane.GetOrderInLane(fighter.Id) : -1;
        }

        /// <summary>
        /// How many places behind the evaluating card (self) a fighter of the same player stands in
        /// a lane they share; negative in front, 0 when they share no lane or player.
        /// </summary>
        public static int GetOrderBehindSelf(Entity entity, EntityQueryContext context)
        {
            Entity self = context.GetSelfEntity();
            if (self == null || entity.Id == self.Id || GetPlayerId(entity) != GetPlayerId(self))
            {
                return 0;
            }
            foreach (int laneId in GetLaneIds(self))
            {
                int order = GetOrderInLane(entity, laneId, context.Model);
                if (order >= 0)
                {
                    return order - GetOrderInLane(self, laneId, context.Model);
                }
            }
            return 0;
        }

        public static bool IsAlive(Entity entity)
        {
            Health health = entity.GetComponent<Health>();
            return health != null && health.CalculateHealth() > 0 && !entity.HasComponent<Dead>();
        }

        /// <summary>
        /// The card that an effect entity belongs to, or null when the entity is no effect entity.
        /// </summary>
        public static Entity GetEffectEntityOwner(Entity entity, EntityQueryContext context)
        {
            EffectEntity effectEntity = entity.GetComponent<EffectEntity>();
            return effectEntity != null ? context.Model.GetEntityById(effectEntity.SourceId) : null;
        }

        public static bool HasEffectEntities(Entity entity)
        {
            EffectEntities effectEntities = entity.GetComponent<EffectEntities>();
            return effectEntities != null && effectEntities.EntityIds.Count > 0;
        }
    }
}
