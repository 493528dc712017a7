/*
 * Base processor for timer-start records. ProcessRecord builds TurnTimerParameters, which
 * subclasses can extend, and creates a timer through TimerFactory. It pushes the timer onto the
 * shared TurnTimerStack and raises NewTimerAdded on the PvP state machine. Finally it queues a
 * StartTurnTimerAnimation holding the timer, its parameters and the subclass's completion signal.
 * The push happens when the record is processed, before the queued animation plays.
 */
namespace BravoNor.Game
{
    using Core.Utilities;

    using Engine.Records;

    using strange.extensions.signal.impl;

    public abstract class TurnTimerStartRecordProcessor
    {
        [Inject]
        public EffectAnimationFactory AnimationFactory
        {
            private get; 
            set;
        }

        [Inject]
        public EffectAnimationQueue AnimationQueue
        {
            private get; 
            set;
        }

        [Inject]
        public GameModel GameModel
        {
            private get; 
            set;
        }

        [Inject]
        public PvpStateMachine PvpStateMachine
        {
            private get; 
            set;
        }

        [Inject]
        public TurnTimerStack TurnTimers
        {
            private get; 
            set;
        }

        [Inject]
        public TurnTimerFactory TimerFactory
        {
            private get; 
            set;
        }

        /// <summary>
        /// Each subclass supplies the phase-specific signal handed to the start animation.
        /// </summary>
        protected abstract Signal<TurnTimerParameters> GetTimerCompleteSignal();

        public void ProcessRecord(EffectRecord record)
        {
            TurnTimerParameters timerParameters = CreateTimerParameters(record);
            TurnTimer timer = CreateTimer(timerParameters);
            StartTurnTimerAnimation startAnimation = AnimationFactory.CreateEffectAnimation<StartTurnTimerAnimation>();
            startAnimation.Timer = timer;
            startAnimation.TimerParameters = timerParameters;
            startAnimation.TimerCompleteSignal = GetTimerCompleteSignal();
            AnimationQueue.AddAnimation(startAnimation);
        }

        private TurnTimer CreateTimer(TurnTimerParameters parameters)
        {
            TurnTimer timer = TimerFactory.CreateTurnTimer(parameters);
            TurnTimers.Push(timer);
            PvpStateMachine.Event(PvpEvent.NewTimerAdded);
            return timer;
        }

        /// <summary>
        /// Overrides should start from this base result to keep the local-player flag, as the
        /// mulligan processor does. The flag is true when the record's target is the local player.
        /// </summary>
        protected virtual TurnTimerParameters CreateTimerParameters(EffectRecord record)
        {
            return new TurnTimerParameters()
            {
                IsForLocalPlayer = GameModel.IsLocalPlayer(record.TargetId)
            };
        }
    }
}
