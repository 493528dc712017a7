/*
 * Runs a set of child animations as one. Starting the group starts every child, either together or
 * staggered by DelayBetweenAnimations. The group dispatches CompleteSignal from the child
 * completion that leaves all children complete. Both completion and yielding require every child
 * to agree.
 */
using UnityEngine;
using BravoNor.Utilities;

namespace BravoNor.Game
{
    using System.Collections.Generic;

    // This class rolls up several animations together into a single animation that can be composited as a single
    // unit in the Animation queue.
    public class EffectAnimationGroup : EffectAnimation
    {
        [Inject]
        public TweenFactory TweenFactory { private get; set; }
        // How much delay to put between each animation when starting them.
        public float DelayBetweenAnimations;

        private readonly List<EffectAnimation> Animations = new List<EffectAnimation>();

        public void AddAnimation(EffectAnimation animation)
        {
            Animations.Add(animation);
        }

        /// <summary>
        /// An empty group reports complete, but with no child to finish it never dispatches
        /// CompleteSignal.
        /// </summary>
        public override bool IsCompleted()
        {
            foreach (var animation in Animations)
            {
                if (!animation.IsCompleted())
                {
                    return false;
                }
            }
            return true;
        }

        // Returns true if all child animations are yieldable
        public override bool CanYield()
        {
            foreach (var animation in Animations)
            {
                if (!animation.CanYield())
                {
                    return false;
                }
            }
            return true;
        }

        protected override void OnStarted()
        {
            // A delay that is effectively zero starts all children in the same call instead of
            // scheduling them.
            if (Mathf.Approximately(0f, DelayBetweenAnimations))
            {
                StartAllAnimations();
            }
            else
            {
                StartAnimationsWithDelays();
            }
        }

        /// <summary>
        /// The first child starts at once and each later one after a growing delay; with 0.5
        /// seconds and three children, they start at 0, 0.5 and 1.0 seconds.
        /// </summary>
        private void StartAnimationsWithDelays()
        {
            if (Animations.Count == 0)
            {
                return;
            }
            StartAnimation(Animations[0]);
            var curDelay = DelayBetweenAnimations;
            for (var i = 1; i < Animations.Count; i++)
            {
                // Declared inside the loop, so each delayed call below captures and starts its own
                // child.
                var animation = Animations[i];
                TweenFactory.DelayedCall(
                    curDelay,
                    () => StartAnimation(animation)
                );
                curDelay += DelayBetweenAnimations;
            }
        }

        private void StartAllAnimations()
        {
            foreach (var animation in Animations)
            {
                StartAnimation(animation);
            }
        }

        private void StartAnimation(EffectAnimation effectAnimation)
        {
            // AddOnce drops the listener after the first dispatch, so each child reports at most
            // once.
            effectAnimation.CompleteSignal.AddOnce(HandleAnimationComplete);
            effectAnimation.Start();
        }

        private void HandleAnimationComplete(EffectAnimation animation)
        {
            if (IsCompleted())
            {
                CompleteSignal.Dispatch(this);
            }
        }

        public List<EffectAnimation> GetAnimationList()
        {
            // The live list is returned, so adding to it changes what the group runs.
            return Animations;
        }
    }
}
