/*
 * Wraps a Unity Animator and, for each parameter passed in, fires the trigger named by its Name.
 */
using JetBrains.Annotations;
using UnityEngine;

namespace BravoNor.Common
{
	public class AnimatorController
	{
		private readonly Animator Animator;

		public AnimatorController(Animator animator)
		{
			Animator = animator;
		}

		public virtual void SetParameter(AnimationParameter parameter)
		{
			Animator.SetTrigger(parameter.Name);
		}
	}
}
