/*
 * Runs a wait-for-opponent timer during PvP. StartTimer replaces any existing timer with one whose
 * length is TimeToWaitForOpponent from the turn timer config, and announces the start through
 * OpponentDisconnectTimerStartSignal. When the timer completes, the runner sends
 * WaitForOpponentDelayComplete to the PvP state machine.
 */
namespace BravoNor.Game
{
    public class OpponentDisconnectTimerRunner
    {
        [Inject]
        public OpponentDisconnectTimerStartSignal TimerStartSignal { private get; set; }

        [Inject]
        public TurnTimerFactory TurnTimerFactory { private get; set; }

        [Inject]
        public PvpStateMachine StateMachine { private get; set; }

        [Inject]
        public TurnTimerConfigService TurnTimerConfigService { private get; set; }

        private TurnTimer CurrentTimer;

        public void StartTimer()
        {
            // Any earlier timer is deleted before the new one is created, so calling StartTimer
            // again restarts the wait.
            DeleteCurrentTimer();
            long duration = GetDuration();
            CurrentTimer = TurnTimerFactory.CreateTurnTimer(duration);
            CurrentTimer.OnComplete.AddListener(HandleTimerComplete);
            CurrentTimer.Start();
            // The start signal is sent only after the timer is running.
            TimerStartSignal.Dispatch();
        }

        private long GetDuration()
        {
            var config = TurnTimerConfigService.GetConfig();
            return config.TimeToWaitForOpponent;
        }

        private void DeleteCurrentTimer()
        {
            if (CurrentTimer != null)
            {
                CurrentTimer.Delete();
            }
        }

        public void StopTimer()
        {
            if (CurrentTimer != null)
            {
                CurrentTimer.Delete();
            }
        }

        private void HandleTimerComplete(TurnTimerParameters parameters)
        {
            // Timer completion is reported only as this state machine event; the timer parameters
            // are not used.
            StateMachine.Event(PvpEvent.WaitForOpponentDelayComplete);
        }
        
    }
}
