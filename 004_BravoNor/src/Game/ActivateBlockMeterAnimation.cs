/*
 * Plays a three-stage block meter effect through tween callbacks. Starting the animation fills the
 * meter with its glow on, then holds it full for a set time, then turns the glow off and drains it
 * to empty. Only the final tween's completion marks the animation complete and dispatches
 * CompleteSignal. BlockMeter and AnimProperties must be assigned before it starts.
 */
using BravoNor.Utilities;

using UnityEngine;

namespace BravoNor.Game
{
    public class ActivateBlockMeterAnimation:
        EffectAnimation
    {
        public BlockMeterViewComponent BlockMeter;
        public BlockMeterAnimationProperties AnimProperties;

        [Inject]
        public TweenFactory TweenFactory
        {
            private get;
            set;
        }

        private bool IsComplete;

        public ActivateBlockMeterAnimation()
        {
        }

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        /// <summary>
        /// Returns true at all times, unlike IsCompleted, which stays false until the drain
        /// finishes.
        /// </summary>
        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            FillMeter();
        }

        private void FillMeter()
        {
            BlockMeterFillDirection fillDirection = AnimProperties.FillDirection;

            BlockMeter.SetFillDirection(fillDirection);
            BlockMeter.SetGlowActive(true);

            float timeToFill = AnimProperties.TimeToFillForBlock;

            // The tween starts from the meter's current fill, so a meter already at 0.4 still
            // takes the whole TimeToFillForBlock to reach 1.
            LTDescr tween = TweenFactory.Value(
                BlockMeter.gameObject,
                BlockMeter.SetFillPercentage,
                BlockMeter.FillPercentage,
                1f,
                timeToFill
            );
            // Completion of the fill starts the hold, which in turn starts the drain.
            tween.onComplete = DelayDepleteMeter;
        }

        private void DelayDepleteMeter()
        {
            float timeToHold = AnimProperties.TimeToHoldFullMeter;
            TweenFactory.DelayedCall(timeToHold, DepleteMeter);
        }

        private void DepleteMeter()
        {
            BlockMeter.SetGlowActive(false);

            float timeToDeplete = AnimProperties.TimeToDepleteFullMeter;

            // The drain always runs from 1 to 0, matching where the fill tween ended.
            LTDescr tween = TweenFactory.Value(
                BlockMeter.gameObject,
                BlockMeter.SetFillPercentage,
                1f,
                0f,
                timeToDeplete
            );
            tween.onComplete = HandleComplete;
        }

        private void HandleComplete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
