using System;
using BravoNor.Engine.Components;

namespace BravoNor.Engine.Queries
{
    /// <summary>
    /// A lane of the given terrain, or a card standing in one.
    /// </summary>
    public class OnTerrainQuery : EntityQuery
    {
        public LaneType TerrainType = LaneType.Highground;

        /// <summary>
        /// The terrain component that stands for TerrainType; None has none, so it matches nothing.
        /// </summary>
        Type GetTerrainComponentType()
        {
            switch (TerrainType)
            {
                case LaneType.Highground:
                    return typeof(HighgroundTerrain);
                case LaneType.Grass:
                    return typeof(GrassTerrain);
                case LaneType.Water:
                    return typeof(WaterTerrain);
                default:
                    return typeof(Terrain);
            }
        }

        public bool Matches(Entity entity, EntityQueryContext context)
        {
            foreach (int laneId in QueryHelper.GetLaneIds(entity))
            {
                Entity lane = entity.Id == laneId ? entity : context.Model.GetEntityById(laneId);
                if (lane != null && lane.HasComponent(GetTerrainComponentType()))
                {
                    return true;
                }
            }
            return false;
        }

        public void HandleReturnToPool(InstanceManager instanceManager)
        {
            TerrainType = LaneType.Highground;
        }

        public void DeepCopyFrom(object source, InstanceManager instanceManager)
        {
            var other = (OnTerrainQuery)source;
            TerrainType = other.TerrainType;
        }
    }
}
