using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    public static class LaneUtils
    {
        public static int GetCombatOrderIndex(Entity lane)
        {
            // Assumes the entity carries a Lane component.
            return lane.GetComponent<Lane>().CombatOrderIndex;
        }

        /// <summary>
        /// The lane's terrain; None for a lane without one.
        /// </summary>
        public static LaneType GetLaneTypeFromEntity(Entity lane)
        {
            // The order of the checks settles a lane with several terrains: Highground, then
            // Water, then Grass.
            if (lane.HasComponent<HighgroundTerrain>())
            {
                return LaneType.Highground;
            }
            if (lane.HasComponent<WaterTerrain>())
            {
                return LaneType.Water;
            }
            if (lane.HasComponent<GrassTerrain>())
            {
                return LaneType.Grass;
            }
            return LaneType.None;
        }
    }
}
