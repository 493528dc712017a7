/*
 * Previews what happens when the dragged card is dropped into a lane spot. It asks the combat
 * utilities for the result, plays the overlay arrow trigger that matches the attack path, and
 * marks the ally and enemy combatants' target states. The marked ids are remembered so Hide can
 * reset them to hidden. Every dispatch of the show signal, including the one that starts a new
 * preview, runs Hide first, so the previous preview is cleared before the new one is drawn.
 */
namespace BravoNor.Game
{
    using Core.Utilities;
    using Engine;
    using System.Collections.Generic;
    using UnityEngine;
    using Utilities;

    public class LaneCombatOverlayController 
    {
        private LaneViewComponent LaneView;

        /// <summary>
        /// True only between ShowCombatForPlayingCardAt and the next Hide, so Hide knows whether
        /// there is anything to clear.
        /// </summary>
        private bool IsShowing;

        /// <summary>
        /// Ids of combatants visited in the current preview. This includes survivors that were
        /// given no state, which still get reset to hidden.
        /// </summary>
        private readonly List<int> TargetIds = new List<int>();

        [Inject]
        public LaneCombatUtils CombatUtils { private get; set; }

        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public EntityViewMapper ViewMap { private get; set; }

        [Inject]
        public ShowLaneCombatOverlaySignal ShowCombatOverlaySignal { private get; set; }

        [PostConstruct]
        public void Constructor()
        {
            // Listening to the show signal makes each controller hide its own preview whenever any
            // preview starts.
            ShowCombatOverlaySignal.AddListener(Hide);
        }

        public void SetView(LaneViewComponent laneView)
        {
            LaneView = laneView;
        }

        public void ShowCombatForPlayingCardAt(LaneUIPosition orderInLane)
        {
            ShowCombatOverlaySignal.Dispatch();

            // The enum's numeric value is used as the spot index, and ShowArrows treats 0 as the
            // back spot.
            var orderInLaneInt = (int) orderInLane;
            var laneId = LaneView.GetLaneId();
            var result = CombatUtils.GetCombatResult(DragModel.CardEntityId, laneId, orderInLaneInt);
            ProcessResult(result, orderInLaneInt);
            // The result comes from the pool and goes back right after use, so no reference to it
            // is kept.
            Instances.Return(result);

            // This is set last, so the Hide triggered by the dispatch above acted on the previous
            // preview and not this one.
            IsShowing = true;
        }

        private void ProcessResult(LaneCombatResult result, int orderInLane)
        {
            ShowArrows(result, orderInLane);
            ShowTargeting(result);
        }

        private void ShowArrows(LaneCombatResult result, int orderInLane)
        {
            // Arrow choice: an attack on the player picks the back or front hero trigger by spot.
            // Otherwise a front spot always gives FrontToBack. A back spot gives the team-up
            // trigger when the local player already has cards in the lane, else BackToFront or
            // BackToBack.
            var isAttackingPlayer = result.IsAttackingPlayer();
            var isInBacksSpot = orderInLane == 0;
            if (isAttackingPlayer)
            {
                ProcessAttackingPlayer(isInBacksSpot);
            }
            else
            {
                ProcessAttackingCard(result, isInBacksSpot);
            }
        }

        private void ShowTargeting(LaneCombatResult result)
        {
            // The ally is marked too, so a card that dies in the exchange shows the kill state.
            SetTargetState(result.AllyCombatantData);

            foreach (var enemyData in result.EnemyCombatantData)
            {
                SetTargetState(enemyData);
            }
        }

        private void SetTargetState(LaneCombatantData combatantData)
        {
            var targetableObject = ViewMap.GetViewObject<TargetableViewObject>(combatantData.Id);
            // Kill takes priority over damage: a dying player shows Kill, a surviving player shows
            // Damage, and surviving non-player combatants get no state but are still recorded.
            if (!combatantData.WillSurvive)
            {
                targetableObject.SetTargetState(TargetState.Kill);
            }
            else if (combatantData.IsPlayer)
            {
                targetableObject.SetTargetState(TargetState.Damage);
            }

            TargetIds.Add(combatantData.Id);
        }

        private void ProcessAttackingCard(LaneCombatResult result, bool isInBack)
        { 
            if (isInBack)
            {
                ProcessAttackingCardFromBackSpot(result);
            }
            else
            {
                SendTriggerToView(LaneCombatOverlay.FrontToBackTrigger);
            }
        }

        private void ProcessAttackingCardFromBackSpot(LaneCombatResult result)
        {
            var hasTeamup = HasTeamup();
            if (hasTeamup)
            {
                SendTriggerToView(LaneCombatOverlay.BackToBackTeamupTrigger);
            }
            else
            {
                ProcessAttackingCardFromBackSpotWithoutTeamup(result);
            }
        }

        private void ProcessAttackingCardFromBackSpotWithoutTeamup(LaneCombatResult result)
        {
            var isAttackingFront = IsAttackingFrontSpot(result);
            if (isAttackingFront)
            {
                SendTriggerToView(LaneCombatOverlay.BackToFrontTrigger);
            }
            else
            {
                SendTriggerToView(LaneCombatOverlay.BackToBackTrigger);
            }
        }

        private void ProcessAttackingPlayer(bool isInBack)
        {
            if (isInBack)
            {
                SendTriggerToView(LaneCombatOverlay.BackToHeroTrigger);
            }
            else
            {
                SendTriggerToView(LaneCombatOverlay.FrontToHeroTrigger);
            }
        }

        private bool HasTeamup()
        {
            // A team-up means the local player already has at least one card in this lane's card
            // map.
            var cardsInLane = LaneView.CardMap.GetOrCreateAndAddValue(GameModel.LocalPlayerId);
            var hasTeamup = cardsInLane.Count > 0;
            return hasTeamup;
        }

        private bool IsAttackingFrontSpot(LaneCombatResult result)
        {
            // The front spot is inferred when any enemy combatant shares its group with another
            // card. For example, an enemy in a group of 2 gives true, while all groups of 1 give
            // false.
            foreach (var combatantData in result.EnemyCombatantData)
            {
                var cardCountInSameRow = LaneView.GetNumCardsInSameGroup(combatantData.Id);
                if (cardCountInSameRow > 1)
                {
                    return true;
                }
            }

            return false;
        }

        private void SendTriggerToView(AnimationParameter trigger)
        {
            var combatOverlay = LaneView.GetCombatOverlay();
            combatOverlay.SendTrigger(trigger);
        }

        public void Hide()
        {
            // Guarded so a hide does nothing when no preview is showing, which covers the hide
            // that every new preview sets off.
            if (IsShowing)
            {
                var combatOverlay = LaneView.GetCombatOverlay();
                combatOverlay.Hide();

                HideTargets();

                IsShowing = false;
            }
        }

        private void HideTargets()
        {
            foreach (var id in TargetIds)
            {
                var targetableObject = ViewMap.GetViewObject<TargetableViewObject>(id);
                targetableObject.SetTargetState(TargetState.Hidden);
            }

            // Cleared after the reset so ids do not pile up across previews.
            TargetIds.Clear();
        }
    }
}
