using BravoNor.Utilities;

namespace BravoNor.Game {
    /// <summary>
    /// A <see cref="EffectAnimation"/> that does nothing but wait for the specified delay time.
    /// Purpose of this class is to allow us to add animation delays to the <see cref="EffectAnimationQueue"/>.
    /// </summary>
    public class DelayEffectAnimation : EffectAnimation {
        public float DelayTime;
        private bool IsComplete;

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public override bool IsCompleted() {
            return IsComplete;
        }

        /// <summary>
        /// Does not yield until the delay has elapsed, so later animations are held back.
        /// </summary>
        public override bool CanYield() {
            return IsComplete;
        }

        protected override void OnStarted() {
            TweenFactory.DelayedCall(DelayTime, HandleAnimationComplete);
        }

        private void HandleAnimationComplete() {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
