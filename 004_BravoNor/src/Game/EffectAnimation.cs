using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    using UnityEngine;

    // This class defines the way game animations are executed.
    // In addition, subclasses of this class can be composited together into large effects.
    public abstract class EffectAnimation
    {
        /// <summary>
        /// Animations start unstarted. Start sets IsStarted before calling OnStarted.
        /// </summary>
        protected EffectAnimation()
        {
            IsStarted = false;
        }

        // When IsCompleted is true, the animation is completed and should not be
        // operated on further.
        public abstract bool IsCompleted();

        // Will be true if the animation is in a state where the game can continue
        // though the animation isn't complete. This allows animations to overlap each other.
        public abstract bool CanYield();

        // Has this animation been started?
        public bool IsStarted { get; private set; }

        // Dispatched when the animation is complete.
        public readonly Signal<EffectAnimation> CompleteSignal = new Signal<EffectAnimation>();

        // Has this animation been cancelled? 
        public bool IsCancelled { get; private set; }

        // Called when the animation is started.
        protected abstract void OnStarted();

        // Keep track of any tweens that are being run, so we can cancel them if we need to.
        protected readonly List<LTDescr> RunningTweens = new List<LTDescr>();

        public void Start()
        {
            this.IsStarted = true;
            this.OnStarted();
        }

        /// <summary>
        /// Cancel only stops tweens. CompleteSignal is not dispatched.
        /// </summary>
        public void Cancel()
        {
            this.IsCancelled = true;
            this.CancelRunningTweens();
        }

        // Cancels all the running tweens in the animation.
        protected virtual void CancelRunningTweens()
        {
            foreach (var tween in this.RunningTweens)
            {
                tween.cancel();
            }
            this.RunningTweens.Clear();
        }

        public virtual string Print()
        {
            return this.GetType().ToString();
        }
    }
}
