/*
 * Starts a turn timer as a queued animation and finishes at once. On start it asks
 * TurnTimeProvider for the duration and routes the timer's completion to TimerCompleteSignal. It
 * then logs the id and duration, starts the timer and announces it with its parameters through
 * TurnTimerStartedSignal. Timer, TimerParameters and TimerCompleteSignal must be set before the
 * animation starts.
 */
using BravoNor.Utilities;
using BravoNor.Engine;
using strange.extensions.signal.impl;
using BravoNor.Common;

namespace BravoNor.Game
{
    // fire and forget. This animation will start the timer and terminate
    public class TurnTimerStartedSignal : Signal<TurnTimerParameters, TurnTimer>
    {
    }

    public class StartTurnTimerAnimation : EffectAnimation
    {
        public TurnTimerParameters TimerParameters;
        public Signal<TurnTimerParameters> TimerCompleteSignal;
        public TurnTimer Timer;

        [Inject]
        public TurnTimerStartedSignal TimerStartedSignal { private get; set; }

        [Inject]
        public TurnTimeProvider TurnTimeProvider { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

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
            Timer.Duration = TurnTimeProvider.GetTurnTime(TimerParameters);
            // The listener is attached before Start, so the completion signal is wired by the time
            // the timer runs.
            Timer.OnComplete.AddListener(TimerCompleteSignal.Dispatch);

            LogMessage();

            Timer.Start();

            TimerStartedSignal.Dispatch(TimerParameters, Timer);
        }

        private void LogMessage()
        {
            // Duration is logged as milliseconds, so a 30000 duration reads as "for 30000ms".
            string message = string.Format("Starting turn timer: {0} for {1}ms", Timer.GetId(), Timer.Duration);
            Logger.LogDebug("TURN_TIMERS", message);
        }
    }
}
