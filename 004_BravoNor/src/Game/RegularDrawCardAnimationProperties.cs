/*
 * Inspector-editable values for the regular card draw animation: start scale and position,
 * durations, easing curve and delays.
 */
using System;
using UnityEngine;

namespace BravoNor.Game
{
	[Serializable]
	public class RegularDrawCardAnimationProperties
	{
		public Vector3 StartScale = new Vector3 (0.5f, 0.5f, 0.5f);
		public Vector3 StartPosition = new Vector3(0, -1.73f, -5);

		public float IntroTime = 0.5f;

		public float AnimateToHandTime = 0.5f;
		public LeanTweenType AnimateToHandCurve = LeanTweenType.easeOutQuint;

		/// <summary>
		/// Stagger between successive cards.
		/// </summary>
		public float DelayBetweenCards = 0.5f;
		public float InitialDelay = 0.3f;
	}
}
