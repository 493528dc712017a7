/*
 * Helper queries for placing damage visuals: finding the lane view that holds a card, checking
 * whether a card belongs to the local player, and getting a lane's damage position for one side.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game {
    public class DamageVisualUtility {

        [Inject]
        public GameModel GameModel { private get; set; }
        [Inject]
        public EntityViewMapper ViewMap { private get; set; }
        [Inject]
        public PlayableLocationEntityFinder PlayableLocationFinder { private get; set; }

        public LaneViewController GetLaneViewForCard(CardView card) {
            // Lanes are scanned in the finder's order and the first view containing the card wins;
            // a card that is in no lane gives null, which callers must check.
            var lanes = this.PlayableLocationFinder.FindLaneEntities();
            foreach (var lane in lanes) {
                var laneView = this.ViewMap.GetViewObject<LaneViewController>(lane.Id);
                if (laneView.Contains(card)) {
                    return laneView;
                }
            }
            return null;
        }

        public bool IsAttackerLocal(CardView card) {
            return GameModel.IsLocalPlayersCard(card.GetCardEntityId());
        }

        public Vector3 GetDamageTargetPosition(LaneViewController lane, bool isLocal) {
            return lane.GetPlayerDamagePosition(isLocal);
        }
    }
}
