/*
 * Applies one speed factor to all LeanTween tweens and to each Animator found under a root object.
 * Animators that have an AnimatorSpeedController get a named modifier instead of a direct speed.
 */
using BravoNor.Common;
using UnityEngine;

namespace BravoNor.Game
{
	public class TimeScaler
	{
		private const string SPEED_MODIFIER_KEY = "GlobalTimeScale";

		private readonly GameObject Root;

		public TimeScaler(GameObject root)
		{
			Root = root;
		}

		public void SetTimeScale(float timeScale)
		{
			LeanTween.TimeScale = timeScale;
			// Found fresh on each call, so only animators present under the root at that moment
			// are changed.
			Animator[] animators = Root.GetComponentsInChildren<Animator>();

			foreach (var animator in animators)
			{
				SetAnimatorSpeed(timeScale, animator);
			}
		}

		private static void SetAnimatorSpeed(float timeScale, Animator animator)
		{
			AnimatorSpeedController fancyAnimator = animator.GetComponent<AnimatorSpeedController>();

			if (null == fancyAnimator)
			{
				animator.speed = timeScale;
			}
			else
			{
				// Uses a fixed key, so a later call with 1 replaces the earlier slowdown instead
				// of adding another modifier.
				fancyAnimator.SetModifier(SPEED_MODIFIER_KEY, timeScale);
			}
		}
	}
}
