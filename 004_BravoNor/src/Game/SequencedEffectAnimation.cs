/*
 * Plays a list of child animations one after another. Each child is pushed to the front of the
 * effect animation queue, and the next one is pushed only after the current one signals
 * completion. When the list runs out, the sequence marks itself complete and dispatches its own
 * signal. IsBlocking keeps it reported as incomplete even after every child has finished.
 */
using BravoNor.Common;
using BravoNor.Engine;

using System.Collections.Generic;

namespace BravoNor.Game
{
    public class SequencedEffectAnimation : EffectAnimation
    {
        private bool IsComplete;
        private readonly List<EffectAnimation> Animations = new List<EffectAnimation>();

        public bool IsBlocking;

        [Inject]
        public EffectAnimationQueue AnimationQueue { private get; set; }

        public void AddAnimation(EffectAnimation animation)
        {
            Animations.Add(animation);
        }

        public override bool IsCompleted()
        {
            return IsComplete && !IsBlocking;
        }

        public override bool CanYield()
        {
            return IsComplete && !IsBlocking;
        }

        protected override void OnStarted()
        {
            StartNextAnimation();
        }

        private void StartNextAnimation()
        {
            // Also reached on start with no children, which completes the sequence at once.
            if (Animations.Count == 0)
            {
                IsComplete = true;
                CompleteSignal.Dispatch(this);
                return;
            }

            var animation = Animations[0];
            animation.CompleteSignal.AddListener(HandleAnimationComplete);
            // Placed at the front of the queue rather than the back, with the listener attached
            // first so the completion is caught.
            AnimationQueue.AddAnimationToFrontOfQueue(animation);
        }

        private void HandleAnimationComplete(EffectAnimation animation)
        {
            animation.CompleteSignal.RemoveListener(HandleAnimationComplete);
            // Index 0 is always the running child, since only the head is ever started.
            Animations.RemoveAt(0);
            StartNextAnimation();
        }
        
    }

}
