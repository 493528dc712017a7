/*
 * Orders entities by board position. Entities without a LaneElement come before those with one.
 * Entities in lanes are ordered by the combat order index of their first lane. Within a lane, they
 * are ordered by faction when their players differ and by order in lane when the player is the
 * same.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class LocationSorter : Comparer<Entity>
    {
        [Inject]
        public EntityModel Model { private get; set; }

        public override int Compare(Entity entity1, Entity entity2)
        {
            LaneElement laneElement1 = entity1.GetComponent<LaneElement>();
            LaneElement laneElement2 = entity2.GetComponent<LaneElement>();

            if (laneElement1 == null)
            {
                // This is true only when entity2 has a lane element, which makes entity1 sort
                // first. When neither has one, the pair compares equal.
                bool bothHaveLanes = laneElement2 != null;
                return bothHaveLanes ? -1 : 0;
            }
            else if (laneElement2 == null)
            {
                return 1;
            }

            return CompareByLane(entity1, entity2, laneElement1, laneElement2);
        }

        private int CompareByLane(Entity entity1, Entity entity2, LaneElement laneElement1, LaneElement laneElement2)
        {
            // Only the first lane id of each element is used.
            Entity laneEntity1 = Model.GetEntityById(laneElement1.LaneIds[0]);
            Entity laneEntity2 = Model.GetEntityById(laneElement2.LaneIds[0]);

            Lane lane1 = laneEntity1.GetComponent<Lane>();
            Lane lane2 = laneEntity2.GetComponent<Lane>();

            // A lane with CombatOrderIndex 0 sorts before one with index 2, whatever the entities'
            // positions inside them.
            int combatIndexComparison = lane1.CombatOrderIndex.CompareTo(lane2.CombatOrderIndex);
            if (combatIndexComparison != 0)
            {
                return combatIndexComparison;
            }

            // Equal combat indexes lead here, and laneEntity1's Lane answers for both entities.
            return CompareEntitiesInSameLane(laneEntity1, entity1.Id, entity2.Id);
        }

        private int CompareEntitiesInSameLane(Entity laneEntity, int entityId1, int entityId2)
        {
            Lane lane = laneEntity.GetComponent<Lane>();

            int player1Id = lane.GetPlayerForFighter(entityId1);
            int player2Id = lane.GetPlayerForFighter(entityId2);

            bool sentByDifferentPlayers = player1Id != player2Id;
            if (!sentByDifferentPlayers)
            {
                // Two fighters of the same player are ordered by their position values in the
                // lane, lower first. With orders 1 and 3, the entity at 1 comes first.
                return CompareByOrderInLane(entityId1, entityId2, lane);
            }

            return ComparePlayersByFaction(player1Id, player2Id);
        }

        /// <summary>
        /// Zombies come before the other side; two players of the same side compare equal.
        /// </summary>
        private int ComparePlayersByFaction(int player1Id, int player2Id)
        {
            Entity player1 = Model.GetEntityById(player1Id);
            Entity player2 = Model.GetEntityById(player2Id);

            bool isPlayer1Zombies = player1.HasComponent<Zombies>();
            bool isPlayer2Zombies = player2.HasComponent<Zombies>();

            if (isPlayer1Zombies == isPlayer2Zombies)
            {
                return 0;
            }

            return isPlayer1Zombies ? -1 : 1;
        }

        private static int CompareByOrderInLane(int entityId1, int entityId2, Lane lane)
        {
            int entityOrder1 = lane.GetOrderInLane(entityId1);
            int entityOrder2 = lane.GetOrderInLane(entityId2);

            return entityOrder1.CompareTo(entityOrder2);
        }
    }
}
