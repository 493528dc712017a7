/*
 * Plays a card's death and then removes it. On start it looks up the card view by DestroyedCardId,
 * dispatches the discard-from-play signal, registers for the frame's die-state exit and triggers
 * Die. When that exit fires, the handler unregisters itself, deletes the card view and marks the
 * animation complete.
 */
using BravoNor.Common;

namespace BravoNor.Game {
    public class DeathTriggerDestroyCardEffectAnimation : EffectAnimation, CardViewProvider {
        public int DestroyedCardId;
        private bool IsComplete;

        [Inject]
        public CardViewDeleter CardDeleter { private get; set; }
        [Inject]
        public DiscardFromPlaySignal DiscardSignal { private get; set; }
        [Inject]
        public EntityViewMapper EntityViewMapper { private get; set; }

        public override bool IsCompleted() {
            return IsComplete;
        }

        public override bool CanYield() {
            return true;
        }

        public CardView CardView { get; private set; }

        protected override void OnStarted() {
            CardView = EntityViewMapper.GetViewObject<CardView>(DestroyedCardId);
            DiscardSignal.Dispatch(CardView.GetCardEntityId());
            var cardFrame = CardView.GetFrame();
            cardFrame.GetStateChangeListener()
                .RegisterExitAction(AnimatorStates.DieState.Id, HandleFrameDieComplete);
            cardFrame.Die();
        }

        /// <summary>
        /// Unregistering first stops this handler from running again on a later exit from the die
        /// state.
        /// </summary>
        private void HandleFrameDieComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs args) {
            var cardFrame = CardView.GetFrame();
            cardFrame.GetStateChangeListener()
                .UnRegisterExitAction(AnimatorStates.DieState.Id, HandleFrameDieComplete);

            CardDeleter.DeleteCard(CardView);
            IsComplete = true;
        }
    }
}
