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
        /// A player's side of a lane holds one fighter, or two team-up fighters; water lanes take
        /// only aquatic cards.
        /// </summary>
        public bool HasRoom(int laneId, Entity card, int playerId)
        {
            Entity laneEntity = Model.GetEntityById(laneId);
            Lane lane = laneEntity == null ? null : laneEntity.GetComponent<Lane>();
            if (lane == null || (laneEntity.HasComponent<WaterTerrain>() && !card.HasComponent<Aquatic>()))
            {
                return false;
            }

            int fighters = lane.GetNumFightersForPlayer(playerId);
            return fighters == 0 || (card.HasComponent<Teamup>() && fighters < Teamup.MAX_TEAMUP_CARDS_PER_LANE);
        }

        /// <summary>
        /// Takes the card off the board whole, as when it goes back to hand or deck: out of its
        /// lanes, face up, undamaged and no longer dying.
        /// </summary>
        public void LiftCardFromBoard(Entity card)
        {
            RemoveCardFromLanes(card);
            card.RemoveComponent<FaceDown>();
            card.RemoveComponent<MarkedForDeath>();
            card.RemoveComponent<Dead>();
            LethalDamageList.StripLethality(card);
            Health health = card.GetComponent<Health>();
            if (health != null)
            {
                health.CurrentDamage = 0;
            }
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
