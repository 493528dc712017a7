/*
 * Handles a timer-end record: it pauses the timer on top of the shared TurnTimerStack, tells the
 * PvP state machine that the timer will end, and queues an EndTurnTimerAnimation holding that
 * timer. The timer is peeked rather than popped, so it stays on the stack while its end animation
 * waits in the queue.
 */
namespace BravoNor.Game
{
    using Engine;

    using UnityEngine;
    
    public class TurnTimerEndRecordProcessor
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
        public TurnTimerStack TurnTimers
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
        
        public void ProcessRecord(Record record)
        {
            TurnTimer endingTimer = TurnTimers.Peek();
            endingTimer.Pause();

            PvpStateMachine.Event(PvpEvent.TimerWillEnd);
            AddAnimation(endingTimer);
        }
        
        private void AddAnimation(TurnTimer timer)
        {
            EndTurnTimerAnimation endAnimation = AnimationFactory.CreateEffectAnimation<EndTurnTimerAnimation>();
            endAnimation.Timer = timer;
            AnimationQueue.AddAnimation(endAnimation);
        }
    }
}
