/*
 * Moves and scales a card view together using two tweens of the same duration and easing.
 * Completion follows the movement tween's callback only, and both tweens are added to the running
 * list. A missing card view or game object marks it complete at once. Yielding is set by a public
 * flag.
 */
using BravoNor.Utilities;
using UnityEngine;

namespace BravoNor.Game
{
	public class TweenCardEffectAnimation : EffectAnimation
	{
		public CardView MoveCardView;
		public Vector3 TargetPosition;
		public Vector3 TargetScale;
		public float TweenAnimationTime;
		public bool AlwaysYield;
		private bool TweenCompleted;
		public LeanTweenType Easing = LeanTweenType.easeOutCubic;

		[Inject]
		public TweenFactory TweenFactory { private get; set; }
		 
		public override bool IsCompleted()
		{
			return TweenCompleted;
		}

		public override bool CanYield()
		{
			return AlwaysYield;
		}

		protected override void OnStarted()
		{
			if (MoveCardView == null || MoveCardView.GetGameObject() == null)
			{
				HandleTweenComplete();
				return;
			}

			var movementTween = TweenFactory.Move(MoveCardView.GetGameObject(), TargetPosition, TweenAnimationTime);
			var scaleTween = TweenFactory.Scale(MoveCardView.GetGameObject(), TargetScale, TweenAnimationTime);

			// Only the movement tween reports completion, so the scale tween is assumed to finish
			// at the same time.
			movementTween.setOnComplete(HandleTweenComplete);
			movementTween.setEase(Easing);
			scaleTween.setEase(Easing);

			RunningTweens.Add(movementTween);
			RunningTweens.Add(scaleTween);
		}

		private void HandleTweenComplete()
		{
			TweenCompleted = true;
		}
	}
}
