/*
 * Superblock hand view for the local player, together with two inspector-serialized config classes
 * it exposes. On Awake it caches its four required gestures and a BoxCollider, and CancelGestures
 * cancels those four gestures. It reports no separate superblock hand. It returns the draw
 * animation config and the play-now-or-later message config exactly as set in the inspector.
 */
using System;
using TouchScript.Gestures;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Positions are offsets from the hand. Scale and movement each use their own LeanTween easing,
	/// sharing one AnimationTime.
	/// </summary>
	[Serializable]
	public class DrawSuperblockAnimationConfig
	{
		public Vector3 StartPositionOffsetFromHand;
		public Vector3 EndPositionOffsetFromHand;

		public Vector3 StartScale;
		public Vector3 EndScale;

		public float AnimationTime;
		public LeanTweenType ScaleCurve;
		public LeanTweenType MoveCurve;
	}

    [Serializable]
    public class PlayNowOrLaterMessageConfig
	{
		public GameObject PlayNowOrLater;
	}

	[RequireComponent(typeof(PanGesture))]
	[RequireComponent(typeof(PressGesture))]
	[RequireComponent(typeof(ReleaseGesture))]
	[RequireComponent(typeof(TapGesture))]
	public class LocalSuperblockHandViewComponent : HandViewComponent, SuperblockHandView
	{
		[HideInInspector]
		public PanGesture PanGesture;

		[HideInInspector]
		public PressGesture PressGesture;

		[HideInInspector]
		public ReleaseGesture ReleaseGesture;

		[HideInInspector]
		public TapGesture TapGesture;

		[HideInInspector]
		public BoxCollider BoxCollider;

		public DrawSuperblockAnimationConfig DrawSuperblockAnimationConfig;
		public PlayNowOrLaterMessageConfig PlayNowOrLaterMessageConfig;

		protected override void Awake()
		{
			base.Awake();

			PanGesture = GetComponent<PanGesture>();
			PressGesture = GetComponent<PressGesture>();
			ReleaseGesture = GetComponent<ReleaseGesture>();
			TapGesture = GetComponent<TapGesture>();

			BoxCollider = GetComponent<BoxCollider>();
		}

		public void CancelGestures()
		{
			PressGesture.Cancel();
			PanGesture.Cancel();
			TapGesture.Cancel();
			ReleaseGesture.Cancel();
		}

		public override SuperblockHandView GetSuperblockHand()
		{
			// Local Superblocks don't have a separate view.
			return null;
		}

		public DrawSuperblockAnimationConfig GetDrawSuperblockAnimationConfig()
		{
			return DrawSuperblockAnimationConfig;
		}

		public PlayNowOrLaterMessageConfig GetMessageBubbleConfig()
		{
			return PlayNowOrLaterMessageConfig;
		}
	}
}
