/*
 * Moves the superblock card into the hand view. OnStarted dispatches
 * MoveSuperblockCardIntoHandSignal; for a local hand it also clears the drag state and refreshes
 * the superblock card's playability. It then moves the card, hides the hand tooltip and waits
 * MINIMUM_TIME seconds, and IsCompleted becomes true only after that delay. CanYield always
 * returns false.
 */
namespace BravoNor.Game {
    using Core.Utilities;

    using Utilities;

    public class MoveSuperblockToHandEffectAnimation : EffectAnimation {
        private const float MINIMUM_TIME = 0.3f;

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        [Inject]
        public DragModel DragModel { private get; set; }

        [Inject]
        public CardPlayabilitySetter PlayabilitySetter { private get; set; }

        [Inject]
        public MoveSuperblockCardIntoHandSignal MoveSuperblockCardIntoHandSignal { private get; set; }

        public HandView HandView;
        public SuperblockHandView SuperBlockHandView;
        private bool IsComplete = false;
        
        public override bool IsCompleted() {
            return IsComplete;
        }

        public override bool CanYield() {
            return false;
        }

        protected override void OnStarted() {
            MoveSuperblockCardIntoHandSignal.Dispatch();
            // Only a LocalHandViewComponent gets the drag reset and playability update; any other
            // HandView skips this step.
            LocalHandViewComponent localHandViewComponent = HandView as LocalHandViewComponent;
            if (localHandViewComponent != null) {
                DragModel.ClearDragState();
                localHandViewComponent.SetSuperblockCardPlayability(PlayabilitySetter);
            }
            HandView.MoveSuperblockIntoHand();
            HandView.GetToolTip().Hide();
            TweenFactory.DelayedCall(MINIMUM_TIME, HandleDelayComplete);
        }

        private void HandleDelayComplete() { IsComplete = true; }
    }
}
