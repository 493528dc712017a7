/*
 * Animates a player's block meter filling to a target percentage. Starting fires the life
 * counter's charge trigger, then tweens the meter from its current fill to TargetPercentage. The
 * animation reports completion only when that tween ends.
 */
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
    public class ChargeBlockMeterAnimation : EffectAnimation
    {
        private static readonly AnimationParameter ChargeTrigger = new AnimationParameter { Name = "ChargeTrigger" };

        [Inject]
        public TweenFactory TweenFactory { private get; set; }

        public BlockMeterViewComponent BlockMeter;
        public BlockMeterAnimationProperties AnimProperties;
        public Animator LifeCounterAnimator;

        public float TargetPercentage;
        private bool IsComplete;

        public override bool IsCompleted()
        {
            return IsComplete;
        }

        public override bool CanYield()
        {
            return true;
        }

        protected override void OnStarted()
        {
            LifeCounterAnimator.SetTrigger(ChargeTrigger.Id);

            FillMeter();
        }

        /// <summary>
        /// The fill direction is set before the tween starts, so every intermediate value is drawn
        /// in that direction. The tween is owned by the meter's game object and feeds each value to
        /// SetFillPercentage over TimeToFill.
        /// </summary>
        private void FillMeter()
        {
            var fillDirection = AnimProperties.FillDirection;
            BlockMeter.SetFillDirection(fillDirection);

            var fillTime = AnimProperties.TimeToFill;
            var animationDescriptor = TweenFactory.Value(BlockMeter.gameObject, BlockMeter.SetFillPercentage,
                BlockMeter.FillPercentage, TargetPercentage, fillTime);
            animationDescriptor.onComplete = HandleComplete;
        }

        private void HandleComplete()
        {
            IsComplete = true;
            CompleteSignal.Dispatch(this);
        }
    }
}
