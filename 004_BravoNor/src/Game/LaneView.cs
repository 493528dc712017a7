/*
 * Lane display contract: a combat order index, a lane id, terrain taken from a lane entity, and
 * the cards in the lane.
 */
using BravoNor.Engine;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public interface LaneView
    {
        int GetCombatOrderIndex();

        void SetLaneId(int laneId);

        void SetTerrainType(Entity lane);
        List<CardView> GetCardsInLane();
    }
}
