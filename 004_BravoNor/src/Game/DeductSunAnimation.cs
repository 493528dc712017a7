/*
 * Animates sun being deducted as a series of one-sun ticks spread evenly over the view's deduct
 * animation time. The animation marks itself complete as soon as the ticks are scheduled.
 */
using System;
using BravoNor.Utilities;

namespace BravoNor.Game {
    public class DeductSunAnimation : EffectAnimation {
        public SunCountView SunView;
        public DebuffInfo Info;
        [Inject]
        public TweenFactory Tweener { private get; set; }
        private bool IsComplete;

        public override bool IsCompleted() {
            return IsComplete;
        }

        public override bool CanYield() {
            return IsComplete;
        }

        protected override void OnStarted() {
            // The tick count is the amount actually deducted plus as much of the shortfall as
            // hidden sun can cover. Example: attempted 5, deducted 3 and hidden 1 give 3 + min(1,
            // 2) = 4 ticks.
            var amountNotDeducted = Info.AttemptedAmountDeducted - Info.AmountDeducted;
            var hiddenSun = SunView.GetHiddenAvailableSun();
            var actualSunToDeduct = Math.Min(hiddenSun, amountNotDeducted);
            int numSunToDeduct = Info.AmountDeducted + actualSunToDeduct;
            StartAnimations(numSunToDeduct);
            Complete();
        }

        private void StartAnimations(int numTicks) {
            var frameCount = SunView.GetDeductAnimationTime();
            var delayTime = frameCount / numTicks;

            for (int i = 0; i < numTicks; ++i) {
                StartAnimation(delayTime, i);
            }
        }

        private void Complete() {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }

        private void StartAnimation(float delayTime, int tickIndex) {
            var tickDelay = delayTime * tickIndex;
            // Ticks below AmountDeducted emit visible sun and later ticks emit hidden sun, so in
            // the example above the first three ticks are visible and the fourth is hidden.
            if (tickIndex < Info.AmountDeducted) {
                Tweener.DelayedCall(tickDelay, EmitSun);
            } else {
                Tweener.DelayedCall(tickDelay, EmitHiddenSun);
            }
        }

        private void EmitSun() {
            SunView.DeductSun(1, Info.IsForFacedownCard);
        }

        private void EmitHiddenSun() {
            SunView.DeductHiddenSun(1);
        }
    }
}
