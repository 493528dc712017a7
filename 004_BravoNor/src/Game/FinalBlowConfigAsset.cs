/*
 * Holds the tuning for the final blow sequence. FinalBlowEffectAnimation loads it from resources
 * and uses its times as tween durations and delays.
 */
using UnityEngine;

namespace BravoNor.Game
{
	public class FinalBlowConfigAsset : ScriptableObject
	{
		public float HeroSlowdownSpeed;

		public float HeroZoomCameraSize;
		public float HeroZoomTime;

		public LeanTweenType ZoomInTweenType = LeanTweenType.linear;
		[Space (10)]
		public Vector2 OpponentHeroZoomPosition = new Vector2(0, 3.6f);
		public Vector2 LocalHeroZoomPosition = new Vector2(0, -3.0f);

		[Space (10)]
		public float HeroZoomOutDelay;
		public float HeroZoomOutTime;

		public LeanTweenType ZoomOutTweenType = LeanTweenType.linear;

		[Space (10)]
		public float DelayAfterZoomOut = 0.2f;
	}
}
