/*
 * Tracks card tween animations so callers can wait for or cancel them. Animations stay in the list
 * after they complete. Only CancelRunningCardAnimations empties it, so IsIdle checks every
 * animation added since the last clear.
 */
using System.Collections;
using System.Collections.Generic;
using System;

namespace BravoNor.Game
{
	public class HandAnimationRunner
	{
        readonly List<TweenCardEffectAnimation> Animations = new List<TweenCardEffectAnimation>();
		
		public HandAnimationRunner()
		{
		}

        public void Add(TweenCardEffectAnimation animation)
        {
            Animations.Add(animation);
        }

        /// <summary>
        /// Returns true when the list is empty or every animation reports completed, and false at
        /// the first one that has not.
        /// </summary>
        public bool IsIdle()
        {
            for(var i = 0; i < Animations.Count; i++)
            {
                bool isRunning = !Animations[i].IsCompleted();
                if(isRunning)
                    return false;
            }
            return true;
        }

        public void CancelRunningCardAnimations()
        {
            // Only unfinished animations are cancelled. The whole list is then cleared, including
            // finished ones.
            for (var i = 0; i < Animations.Count; i++)
            {
                var anim = Animations[i];
                if (!anim.IsCompleted())
                    anim.Cancel();
            }

            Animations.Clear();
        }

        /// <summary>
        /// Skips null entries and cards other than the given one. Matching animations are cancelled
        /// but left in the list, where IsIdle then checks them.
        /// </summary>
        public void CancelRunningCardAnimationForCard(CardView card)
        {
            for (var i = 0; i < Animations.Count; i++)
            {
                var anim = Animations[i];
                if (anim == null || anim.MoveCardView != card)
                    continue;
                if (!anim.IsCompleted())
                    anim.Cancel();
            }
        }

        /// <summary>
        /// When run as a Unity coroutine, it yields once per frame until IsIdle is true, then calls
        /// the callback exactly once. If the runner is already idle, the callback runs on the first
        /// step.
        /// </summary>
        public IEnumerator CallWhenIdle(Action callback)
        {
            while(!IsIdle())
            {
                yield return null;
            }

            callback();
        }
    }
}
