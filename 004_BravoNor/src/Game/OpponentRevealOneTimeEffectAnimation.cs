/*
 * Plays the opponent's reveal of a one-time card as a chain of tween callbacks. OnStarted resolves
 * the hand, card and optional target views, flips the card, pulls it from the hand, shows a
 * tooltip and moves the card to a fixed board spot. When that move ends, the card is shown and a
 * positioned target gets a targeting arrow. After TimeCardIsFullyShown the card moves onto the
 * target, waits TimeCardIsOnTarget, and then the tooltip is hidden. IsComplete is set only at that
 * last step, and both IsCompleted and CanYield report it, so the queue holds this animation until
 * the whole chain ends.
 */
using BravoNor.Game;
using BravoNor.Common;
using BravoNor.Utilities;
using BravoNor.Core.Utilities;
using LeanTween = global::LeanTween;
using UnityEngine;
using Assets.Scripts.Game;
using Assets.Scripts.Utilities;

namespace BravoNor.Game
{
	public class OpponentRevealOneTimeEffectAnimation : RevealOneTimeEffectAnimation
	{
		private bool IsComplete;
		private GameObject ArrowObject;
		public OpponentRevealOneTimeEffectAnimationProperties AnimationProperties;
		public CardToolTipViewComponent SelectedCardToolTip;

		[Inject]
		public TweenFactory TweenFactory { private get; set; }

		[Inject]
		public DamageVisualUtility DamageVisualUtility { private get; set; }

		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		[Inject]
		public ResourceInstantiator ResourceInstantiator { private get; set; }

		[Inject]
		public ObjectLifecycleManager ObjectLifecycleManager { private get; set; }

		[Inject]
		public GenericSoundSignal SoundSignal { private get; set; }

		[Inject]
		public ValidTargetSignalDispatcher ValidTargetSignalDispatcher { private get; set; }

		[Inject]
		public DeactivateHighlightSignal DeactivateHighlightSignal { private get; set; }

		[Inject]
		public SoundManagerInterface SoundManager { private get; set; }

		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set; }

		[Inject]
		public AudioUtils AudioUtils { private get; set; }

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}

		protected override void OnStarted()
		{
			GetViewObjects();

			this.Card.GetCardBack().FlipOver();
			this.Hand.RemoveFromHand(this.Card);
			SelectedCardToolTip.Show(this.Card.GetCardEntityId());
			SelectedCardToolTip.UpdatePositionFromCard(this.Card.GetGameObject().transform.position);
			AnimateToCenterOfScreen();

			// Feeds the card's audio type, health and attack into global audio parameters for the
			// last played card.
			this.SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDTYPERTPC, AudioUtils.GetAudioCardType(this.CardId));
			this.SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDDEFENSERTPC, CardTypeUtils.GetCardHealth(this.CardId));
			this.SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDATTACKRTPC, CardTypeUtils.GetCardAttack(this.CardId));
		}

		private void GetViewObjects()
		{
			Hand = ViewMap.GetViewObject<HandView>(HandId);
			Card = ViewMap.GetViewObject<CardView>(CardId);
			// A TargetId of -1 means no target: Target stays null, IsTargetedAnimation returns
			// false and the card never leaves the untargeted board position.
			Target = (TargetId==-1) ? null : ViewMap.GetViewObject(TargetId);
		}
		
		private void AnimateToCenterOfScreen()
		{
			Vector3 position = AnimationProperties.ToBoardUntargetedPosition;
			AnimateCardToPosition(position, AnimationProperties.ToBoardAnimationTime, AnimationProperties.ToBoardAnimationCurve, ShowCardDelay);
		}

		private void ShowCardDelay()
		{
			Card.ShowInHand();

			float timeCardIsFullyShown = AnimationProperties.TimeCardIsFullyShown;
			// Only a PositionedTarget gets an arrow and a valid-target signal; any other view type
			// is treated like no target.
			if (IsTargetedAnimation())
			{
				ArrowObject = this.ResourceInstantiator.InstantiatePrefabWithoutContextAdd(AnimationProperties.ArrowPrefabPath);
				TweenArrowToTarget(timeCardIsFullyShown);

				ValidTargetSignalDispatcher.SendValidTargetSignal(Card.GetCardEntityId(), TargetId);
			}

			this.SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_Opponent_Appear"));
			// The delay starts when the card is shown, and the arrow spends this same span
			// travelling.
			this.TweenFactory.DelayedCall(timeCardIsFullyShown, AnimateTweenToTarget);
		}

		private void TweenArrowToTarget(float timeDelay)
		{
			Vector3 cardTweenStart = this.Card.GetGameObject().transform.position;
			// The cast holds because this is reached only when IsTargetedAnimation is true.
			Vector3 tweenEndPosition = GetTargetOverlayPosition((PositionedTarget)Target);
	
			Quaternion rotationQuat = VectorUtils.RotateToTarget(cardTweenStart, tweenEndPosition);
			ArrowObject.transform.position = cardTweenStart;
			ArrowObject.transform.localRotation = rotationQuat;

			//targeting arrow position holds arrow in a straight up/down direction and then aims it down to point at the target.
			Vector3 arrowPositionOffset = rotationQuat * new Vector3(0f, AnimationProperties.ArrowOffsetFromTarget, 0f);

			// The arrow repeats its trip ArrowLoopTimes times within timeDelay, e.g. 1.5 seconds
			// with 3 loops gives 0.5 seconds per trip; its end point is shifted along the arrow's
			// rotated up axis by ArrowOffsetFromTarget.
			var timesloop = AnimationProperties.ArrowLoopTimes;
			LTDescr tween = TweenFactory.Move(ArrowObject, tweenEndPosition + arrowPositionOffset, timeDelay/timesloop);
			tween.setLoopCount(timesloop);
			tween.setEase(AnimationProperties.ArrowTravelCurve);
			tween.setLoopType(LeanTweenType.linear);
		}

		private void AnimateTweenToTarget()
		{
			if (IsTargetedAnimation())
			{
				// The arrow is destroyed as the card starts its final move; untargeted reveals
				// never create one.
				ObjectLifecycleManager.Destroy(ArrowObject);
			}

			// For untargeted reveals this is the same board spot as the first move, so the card
			// holds still for this leg.
			Vector3 position = GetTargetAbsolutePosition(Target);
			AnimateCardToPosition(position, AnimationProperties.ToTargetAnimationTime, AnimationProperties.ToTargetAnimationCurve, OnTargetDelay);
			SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_Move_OneShot"));
		}

		private void OnTargetDelay()
		{
			// TimeCardIsOnTarget keeps the card on its destination before completion is reported.
			this.TweenFactory.DelayedCall(AnimationProperties.TimeCardIsOnTarget, HandleAnimationComplete);
		}

		private void HandleAnimationComplete()
		{
			if (IsTargetedAnimation())
			{
				// Dispatched only for targeted reveals, pairing with the valid-target signal sent
				// in ShowCardDelay.
				DeactivateHighlightSignal.Dispatch();
			}

			SelectedCardToolTip.Hide();
			IsComplete = true;
		}

		private bool IsTargetedAnimation()
		{
			return Target is PositionedTarget;
		}

		/// <summary>
		/// The arrow aims at the target's own GetTargetPosition for this card, while the card moves
		/// to the target's transform position; both add FinalPositionLayeringOffset.
		/// </summary>
		private Vector3 GetTargetOverlayPosition(PositionedTarget target)
		{
			Vector3 position = target.GetTargetPosition(Card, null, DamageVisualUtility);
			return position + AnimationProperties.FinalPositionLayeringOffset;
		}

		private Vector3 GetTargetAbsolutePosition(ViewObject target)
		{
			if (IsTargetedAnimation())
			{
				Vector3 position = target.GetGameObject().transform.position;
				return position + AnimationProperties.FinalPositionLayeringOffset;
			}

			Vector3 untargetedPosition = AnimationProperties.ToBoardUntargetedPosition;
			return untargetedPosition;
		}

		private void AnimateCardToPosition(Vector3 position, float time, LeanTweenType animCurve, System.Action onComplete)
		{
			LTDescr tween = TweenFactory.Move(Card.GetGameObject(), position, time);
			tween.setEase(animCurve);
			// The tooltip follows the card, using the Vector3 that LeanTween reports on each
			// update of the move.
			tween.setOnUpdate(SelectedCardToolTip.UpdatePositionFromCard);
			tween.setOnComplete(onComplete);
			// Recorded in the inherited RunningTweens collection, along with this animation's
			// other card moves.
			RunningTweens.Add(tween);
		}
	}
}
