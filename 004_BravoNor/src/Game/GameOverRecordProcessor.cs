/*
 * Turns a LoseRecord into two queued animations, first one moving the visual turn to GameDonePhase
 * and then the game-over animation, and sends GameEnded to the PvP state machine as soon as both
 * are queued.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Records;
using System.Collections.Generic;

namespace BravoNor.Game
{
    public class GameOverRecordProcessor
    {
        [Inject]
        public EffectAnimationQueue EffectAnimationQueue { private get; set; }

        [Inject]
        public EffectAnimationFactory EffectAnimationFactory { private get; set; }

        [Inject]
        public PvpStateMachine PvpStateMachine { private get; set; }

        [Inject]
        public PlayerEntityFinder PlayerEntityFinder { private get; set; }

        public virtual void ProcessRecord(LoseRecord record)
        {
            // Queued first, so the turn-state change comes before the game-over animation in the
            // queue.
            AddUpdateTurnPhaseAnimation();
            AddGameOverAnimation(record);
            PvpStateMachine.Event(PvpEvent.GameEnded);
        }

        private void AddUpdateTurnPhaseAnimation()
        {
            UpdateTurnStateAnimation animation = EffectAnimationFactory.CreateEffectAnimation<UpdateTurnStateAnimation>();
            animation.NewTurnState = Turn.GameDonePhase;
            EffectAnimationQueue.AddAnimation(animation);
        }

        private void AddGameOverAnimation(LoseRecord record)
        {
            // The concession flags keep their default false here, so the result signal is chosen
            // from the player ids.
            GameOverEffectAnimation animation = EffectAnimationFactory.CreateEffectAnimation<GameOverEffectAnimation>();
            animation.LosingPlayerId = record.TargetId;
            animation.WinningPlayerId = GetWinningPlayerId(record);
            EffectAnimationQueue.AddAnimation(animation);
        }

        /// <summary>
        /// Returns the id of the first player entity that is not the loser, or -1 if there is none;
        /// for example, players 1 and 2 with loser 2 give 1.
        /// </summary>
        private int GetWinningPlayerId(LoseRecord record)
        {
            List<Engine.Entity> playerEntities = PlayerEntityFinder.FindPlayerEntities();

            foreach (Engine.Entity playerEntity in playerEntities)
            {
                if (playerEntity.Id != record.TargetId)
                {
                    return playerEntity.Id;
                }
            }

            return -1;
        }
    }
}
