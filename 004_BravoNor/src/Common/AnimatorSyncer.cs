/*
 * Forces an Animator to evaluate at once by advancing it one second.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace BravoNor.Common
{
	public class AnimatorSyncer
	{
		public static void SyncAnimator(Animator animator)
		{
			animator.Update(1.0f);
		}
	}
}
