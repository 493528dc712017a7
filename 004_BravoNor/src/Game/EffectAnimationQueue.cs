/*
 * Keeps effect animations in order and advances them on each Update. Animations placed at the
 * front are started first. Then the list is walked from its head: each unstarted animation is
 * started, cancelled or completed ones are removed, and running ones that can yield are stepped
 * past. The walk stops at the first running animation that cannot yield, so everything behind it
 * waits. Every start also hands the animation to the injected sound executor.
 */
using System.Collections.Generic;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class EffectAnimationQueue
    {
        /// <summary>
        /// Pending animations in play order; an entry leaves only when Update finds it cancelled or
        /// completed.
        /// </summary>
        protected readonly List<EffectAnimation> Animations = new List<EffectAnimation>();
        /// <summary>
        /// Animations inserted at the head since the last Update, so they get started even when an
        /// earlier entry would stop the walk.
        /// </summary>
        private readonly List<EffectAnimation> FrontAnimations = new List<EffectAnimation>();

        [Inject]public SoundEventExecutor SoundExecutor {private get; set;}

        public bool IsEmpty()
        {
            return Animations.Count == 0;
        }
    
        /// <summary>
        /// True for an empty queue, and false as soon as any queued animation, started or not, says
        /// it cannot yield.
        /// </summary>
        public bool CanYield()
        {
            foreach (EffectAnimation animation in Animations)
            {
                if (animation.CanYield() == false)
                {
                    return false;
                }
            }
            return true;
        }

        public virtual void AddAnimation(EffectAnimation animation)
        {
            Animations.Add(animation);
        }

        public virtual void AddAnimationToFrontOfQueue(EffectAnimation animation)
        {
            // Each front insertion goes ahead of the last one, so adding A and then B leaves B
            // first and A second.
            Animations.Insert(0, animation);
            FrontAnimations.Add(animation);
        }

        [Profiled]
        public void Update()
        {
            StartFrontAnimations();

            // position moves only past running animations that can yield; after a Remove it stays
            // put because the next entry shifts into that slot.
            int position = 0;
            while (Animations.Count > position)
            {
                EffectAnimation animation = Animations[position];

                if (animation.IsCancelled)
                {
                    Animations.Remove(animation);
                    continue;
                }

                // The IsStarted check means each animation is started at most once, and one that
                // completes inside Start is removed in the same pass.
                if (animation.IsStarted == false)
                {
                    StartAnimation(animation);
                }

                if (animation.IsCompleted())
                {
                    Animations.Remove(animation);
                }
                else if (animation.CanYield())
                {
                    position++;
                }
                else
                {
                    // For example, with [A yields, B blocks, C], A is started and passed, B is
                    // started and stops the walk, and C stays unstarted until B can yield or
                    // completes.
                    break;
                }
            }
        }

        private void StartFrontAnimations()
        {
            for (int i = 0; i < FrontAnimations.Count; i++)
            {
                EffectAnimation animation = FrontAnimations[i];

                if (ShouldStartAnimation(animation))
                {
                    StartAnimation(FrontAnimations[i]);
                }
            }

            // Cleared on every Update, so each front entry is tried once, and one already started
            // or cancelled is simply dropped from this list.
            FrontAnimations.Clear();
        }

        private bool ShouldStartAnimation(EffectAnimation animation)
        {
            return animation.IsStarted == false && animation.IsCancelled == false;
        }

        [Profiled]
        private void StartAnimation(EffectAnimation currentAnimation)
        {
            currentAnimation.Start();
            SoundExecutor.Execute(currentAnimation);
        }

        public override string ToString()
        {
            int animationsCount = Animations.Count;
            string printString = GetType().Name + ":\n";
            printString += "Number of Animations: " + animationsCount + "\n";
            for (int i = 0; i < animationsCount; i++)
            {
                printString += i + " : " + Animations[i].Print() + "\n";
            }
            return printString;
        }
    }
}
