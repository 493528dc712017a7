/*
 * Effect animation that updates the end-turn button through its state machine and then finishes at
 * once. SetupCanceller must be called before the animation starts, because OnStarted unsubscribes
 * from the signal it stores. A cancel received before start skips the button update, but the
 * animation still completes and dispatches CompleteSignal, so the queue is not held up. CanYield
 * and IsCompleted both report the same completion flag.
 */
using BravoNor.Utilities;

namespace BravoNor.Game
{
    public class ActivateEndButtonEffectAnimation:
        EffectAnimation
    {
        public GenericStateMachine<EndTurnStates, EndTurnEvents> SafetyMachine;

        public EndTurnButtonView View;

        public EndTurnSpriteStates SpriteState;

        public EndTurnEvents PlayableCardsEvent;
        public EndTurnEvents NoPlayableCardsEvent;

        private bool Complete;

        private strange.extensions.signal.impl.Signal CancelSignal;
        private bool IsAnimationCancelled;

        [Inject]
        public PlayCache PlayCache
        {
            private get;
            set;
        }

        public ActivateEndButtonEffectAnimation()
        {
        }

        public override bool IsCompleted()
        {
            return Complete;
        }

        public override bool CanYield()
        {
            return Complete;
        }

        public void SetupCanceller(strange.extensions.signal.impl.Signal signal)
        {
            CancelSignal = signal;
            CancelSignal.AddListener(HandleAnimationCancelled);
        }

        private void HandleAnimationCancelled()
        {
            IsAnimationCancelled = true;
        }

        /// <summary>
        /// Everything runs synchronously, so the animation is complete when this method returns.
        /// </summary>
        protected override void OnStarted()
        {
            if (!IsAnimationCancelled)
            {
                ActivateButton();
            }

            // The listener is removed whether or not the button was updated, so later cancel
            // dispatches no longer reach this object.
            CancelSignal.RemoveListener(HandleAnimationCancelled);

            Complete = true;
            CompleteSignal.Dispatch(this);
        }

        private void ActivateButton()
        {
            // The event fired depends on whether the play cache currently holds playable cards.
            bool usingPlayableSprite = PlayCache.HasPlayableCards();
            EndTurnEvents stateEvent = usingPlayableSprite? PlayableCardsEvent: NoPlayableCardsEvent;

            switch (SpriteState)
            {
            case EndTurnSpriteStates.MainPhase:
                View.UseZombieOverrides = false;
                break;
            case EndTurnSpriteStates.TricksPhase:
                View.UseZombieOverrides = true;
                break;
            // Leaves UseZombieOverrides as it was before the event is fired.
            case EndTurnSpriteStates.KeepOldValue:
                break;
            }

            SafetyMachine.Event(stateEvent);
        }
    }
}
