using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Puts cards into lanes and takes them out, keeping the lane's fighter lists and the card's
    /// LaneElement in step.
    /// </summary>
    public class LaneModifier
    {
        [Inject]
        public EntityModel Model { private get; set; }

        /// <summary>
        /// Places the card on the player's side of the lane at the given order (the end when the
        /// order is past it) and returns the order it got.
        /// </summary>
        public int AddCardToLane(Entity card, int laneId, int playerId, int orderInLane)
        {
            Lane lane = Model.GetComponentByEntityId<Lane>(laneId);
            int order = lane.AddFighterForPlayer(new LanePlacementData(card.Id, laneId, playerId, orderInLane));

            LaneElement element = card.GetOrAddComponent<LaneElement>();
            element.LaneIds.Clear();
            element.LaneIds.Add(laneId);
            return order;
        }

        /// <summary>
        /// Takes the card out of every lane it is in; returns the first of them, or -1.
        /// </summary>
        public int RemoveCardFromLanes(Entity card)
        {
            LaneElement element = card.GetComponent<LaneElement>();
            if (element == null || element.LaneIds.Count == 0)
            {
                return -1;
            }

            int firstLaneId = element.LaneIds[0];
            foreach (int laneId in element.LaneIds)
            {
                Lane lane = Model.GetComponentByEntityId<Lane>(laneId);
                if (lane != null)
                {
                    lane.RemoveFighter(card.Id);
                }
            }

            card.RemoveComponent<LaneElement>();
            return firstLaneId;
        }
    }
}
