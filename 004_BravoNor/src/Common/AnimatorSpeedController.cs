/*
 * Scales an Animator's playback speed by named modifiers. Awake records the animator's starting
 * speed. Each SetModifier call stores or replaces one keyed factor and then sets the speed again.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace BravoNor.Common
{
	[RequireComponent(typeof(Animator))]
	public class AnimatorSpeedController : MonoBehaviour
	{
		private readonly Dictionary<string, float> SpeedModifiers = new Dictionary<string, float>();
		private float BaseSpeedValue;
		private Animator Animator;

		public void Awake()
		{
			Animator = GetComponent<Animator>();
			BaseSpeedValue = Animator.speed;
		}

		public void SetModifier(string key, float speed)
		{
			SpeedModifiers[key] = speed;
			UpdateAnimatorSpeed();
		}

		private void UpdateAnimatorSpeed()
		{
			Animator.speed = CalculateSpeed();
		}

		/// <summary>
		/// The speed is the base times every stored factor, so base 1 with factors 0.5 and 2 gives
		/// 1, and a factor of 0 stops playback.
		/// </summary>
		private float CalculateSpeed()
		{
			float speed = BaseSpeedValue;

			foreach (float modifierSpeed in SpeedModifiers.Values)
			{
				speed *= modifierSpeed;
			}
			return speed;
		}
	}
}
