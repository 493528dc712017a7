/*
 * Mediates one hero view by turning game-wide signals into changes on that view. Signals that
 * carry an entity or player id are compared with the view's player id so only the matching hero
 * reacts, while highlight deactivation and de-intensifying reset every hero view. Listeners are
 * added in OnRegister and removed in OnRemove, so the two lists must be kept in step whenever a
 * signal is added.
 */
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Engine;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
    public class HeroViewMediator : Mediator
    {
        [Inject]
        public HeroViewComponent View { private get; set; }

        [Inject]
        public EntityBecameValidAllyTargetSignal EntityBecameValidAllyTargetSignal { private get; set; }

        [Inject]
        public EntityBecameValidEnemyTargetSignal EntityBecameValidEnemyTargetSignal { private get; set; }

        [Inject]
        public DeactivateHighlightSignal DeactivateHighlightSignal { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public EndTurnSignal EndTurnSignal { private get; set; }

        [Inject]
        public GameIntensifySignal GameIntensifySignal { private get; set; }

        [Inject]
        public GameUnintensifySignal GameUnintensifySignal { private get; set; }

        [Inject]
        public MassiveDamageSignal MassiveDamageSignal { private get; set; }

        [Inject]
        public ZombieSurprisePhaseWantsInputSignal ZombieSurprisePhaseWantsInputSignal { private get; set; }

        public override void OnRegister()
        {
            EntityBecameValidAllyTargetSignal.AddListener(HandleEntityBecameValidAllyTarget);
            EntityBecameValidEnemyTargetSignal.AddListener(HandleEntityBecameValidEnemyTarget);
            DeactivateHighlightSignal.AddListener(HandleDeactivateHighlight);
            EndTurnSignal.AddListener(HandleTurnEnded);
            GameIntensifySignal.AddListener(HandleGameIntensify);
            GameUnintensifySignal.AddListener(HandleGameUnintensify);
            MassiveDamageSignal.AddListener(HandleMassiveDamageDealt);
            ZombieSurprisePhaseWantsInputSignal.AddListener(HandleSurprisePhaseStarted);
        }

        public override void OnRemove()
        {
            EntityBecameValidAllyTargetSignal.RemoveListener(HandleEntityBecameValidAllyTarget);
            EntityBecameValidEnemyTargetSignal.RemoveListener(HandleEntityBecameValidEnemyTarget);
            DeactivateHighlightSignal.RemoveListener(HandleDeactivateHighlight);
            EndTurnSignal.RemoveListener(HandleTurnEnded);
            GameIntensifySignal.RemoveListener(HandleGameIntensify);
            GameUnintensifySignal.RemoveListener(HandleGameUnintensify);
            MassiveDamageSignal.RemoveListener(HandleMassiveDamageDealt);
            ZombieSurprisePhaseWantsInputSignal.RemoveListener(HandleSurprisePhaseStarted);
        }

        /// <summary>
        /// Each hero view's mediator hears every ally-target signal; ids for other entities are
        /// ignored.
        /// </summary>
        private void HandleEntityBecameValidAllyTarget(int entityId)
        {
            if (View.GetPlayerId() != entityId)
            {
                return;
            }

            View.SetTargetState(Game.TargetState.AllyTarget);
        }

        private void HandleEntityBecameValidEnemyTarget(int entityId)
        {
            if (View.GetPlayerId() != entityId)
            {
                return;
            }

            View.SetTargetState(Game.TargetState.EnemyTarget);
        }

        /// <summary>
        /// Hides the target state on every hero view, with no id check.
        /// </summary>
        private void HandleDeactivateHighlight()
        {
            View.SetTargetState(Game.TargetState.Hidden);
        }

        /// <summary>
        /// Only the local player's hero stops its thinking animation when a turn ends; other heroes
        /// are left as they are.
        /// </summary>
        private void HandleTurnEnded()
        {
            if (View.GetPlayerId() == GameModel.LocalPlayerId)
            {
                View.StopThinking();
            }
        }

        /// <summary>
        /// Only the hurt player's hero switches to the tense idle; the others keep their current
        /// idle.
        /// </summary>
        private void HandleGameIntensify(int hurtPlayer)
        {
            if (View.GetPlayerId() == hurtPlayer)
            {
                View.SetIdle(IdleType.IdleTense);
            }
        }

        /// <summary>
        /// Every hero returns to the regular idle, including ones that were never made tense.
        /// </summary>
        private void HandleGameUnintensify()
        {
            View.SetIdle(IdleType.IdleRegular);
        }

        /// <summary>
        /// The check compares against the damaged player, not the attacker, so any hero view whose
        /// player id is not the damaged player's celebrates.
        /// </summary>
        private void HandleMassiveDamageDealt(int damagedPlayer)
        {
            // Only give victory dance to successful attacker
            if (View.GetPlayerId() != damagedPlayer)
            {
                View.Celebrate();
            }
        }

        /// <summary>
        /// When the local player is not the plants side, every mediated hero view switches to the
        /// thinking idle during the surprise phase.
        /// </summary>
        private void HandleSurprisePhaseStarted()
        {
            if (!GameModel.IsLocalPlayerPlants())
            {
                View.SetIdle(IdleType.IdleThinking);
            }
        }
    }
}
