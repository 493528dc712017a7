/*
 * End-of-game animation: on start it tells the losing and winning player views, waits the
 * configured end-game delay, then dispatches one result signal, the unintensify signal and finally
 * its completion signal. IsCompleted and CanYield always return true, so completion is reported
 * only through CompleteSignal after the delay.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class GameOverEffectAnimation : EffectAnimation
    {
        /// <summary>
        /// The concession flags take priority over the player ids when the result signal is chosen.
        /// </summary>
        public bool IsLocalPlayerConceded;
        public bool IsOpponentConceded;
        public int LosingPlayerId;
        public int WinningPlayerId;

        [Inject]
        public GameUnintensifySignal GameUnintensifySignal { private get; set; }

        [Inject]
        public GameWonSignal GameWonSignal { private get; set; }

        [Inject]
        public GameLostSignal GameLostSignal { private get; set; }

        [Inject]
        public PlayerConceededSignal PlayerConcededSignal { private get; set; }

        [Inject]
        public OpponentConcededSignal OpponentConcededSignal { private get; set; }

        [Inject]
        public GameModel GameModel { private get; set; }

        [Inject]
        public EntityViewMapper EntityViewMap { private get; set; }

        [Inject]
        public GameConfig GameConfig { private get; set; }

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool IsCompleted()
        {
            return true;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            // Views are looked up by player id; the winner id comes from GameOverRecordProcessor,
            // which sets -1 when it finds no other player.
            var loserView = EntityViewMap.GetViewObject<PlayerView>(LosingPlayerId);
            var winnerView = EntityViewMap.GetViewObject<PlayerView>(WinningPlayerId);

            loserView.HandleLose();
            winnerView.HandleWin();

            float delay = GameConfig.GamePaceConfig.EndGameDelay;

            TweenFactory.DelayedCall(delay, HandleDelayComplete);
        }

        private void HandleDelayComplete()
        {
            SendGameEndSignal();
            GameUnintensifySignal.Dispatch();
            // Completion is dispatched last, after both end-of-game signals.
            CompleteSignal.Dispatch(this);
        }

        /// <summary>
        /// Checked in order: a local concession sends Loss, an opponent concession sends Win,
        /// otherwise the loser id decides. For example, LosingPlayerId equal to the local id with
        /// no concession dispatches GameLostSignal with Loss.
        /// </summary>
        private void SendGameEndSignal()
        {
            if (IsLocalPlayerConceded)
            {
                PlayerConcededSignal.Dispatch(MatchResult.Loss);
            }
            else if (IsOpponentConceded)
            {
                OpponentConcededSignal.Dispatch(MatchResult.Win);
            }
            else if (LosingPlayerId == GameModel.LocalPlayerId)
            {
                GameLostSignal.Dispatch(MatchResult.Loss);
            }
            else
            {
                GameWonSignal.Dispatch(MatchResult.Win);
            }
        }
    }
}
