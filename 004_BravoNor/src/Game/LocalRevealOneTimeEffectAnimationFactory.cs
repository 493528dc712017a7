/*
 * Creates and runs the local reveal animation for a one-time effect card. On start it looks up the
 * hand, card and optional target views from their ids and removes the card from the hand. It then
 * tweens the card by minus the hand's DragOffset over 0.1 seconds, and completion is reported only
 * when that tween ends. It also sends the card's audio type, health and attack to the sound
 * manager as last-played stats.
 */
using BravoNor.Core.Utilities;
using UnityEngine;
using Assets.Scripts.Utilities;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public class LocalRevealOneTimeEffectAnimationFactory : MonoBehaviour, RevealOneTimeEffectAnimationFactory
	{
		public RevealOneTimeEffectAnimation CreateAnimation (EffectAnimationFactory factory)
		{
			return factory.CreateEffectAnimation<LocalRevealOneTimeEffectAnimation> ();
		}
	}

	public class LocalRevealOneTimeEffectAnimation : RevealOneTimeEffectAnimation
	{
		[Inject]
		public EntityViewMapper ViewMap { private get; set; }

		[Inject]
		public TweenFactory TweenFactory { private get; set; }

		[Inject]
		public SoundManagerInterface SoundManager { private get; set;}

		[Inject]
		public CardTypeUtils CardTypeUtils { private get; set;}

		[Inject]
		public AudioUtils AudioUtils { private get; set; }

		private bool IsComplete;

		public override bool IsCompleted ()
		{
			return IsComplete;
		}

		/// <summary>
		/// This matches IsCompleted: both turn true only once the move tween finishes.
		/// </summary>
		public override bool CanYield ()
		{
			return IsComplete;
		}

		protected override void OnStarted ()
		{
			GetViewObjects ();

			Hand.RemoveFromHand (Card);

			GameObject gameObject = Card.GetGameObject ();

			// The cast requires the hand to be a LocalHandViewComponent. The end point is the
			// card's current position minus DragOffset.
			Vector3 endPos = gameObject.transform.position - ((LocalHandViewComponent)Hand).DragOffset;

			LTDescr moveTween = TweenFactory.Move (gameObject, endPos, 0.1f);
			moveTween.onComplete = HandleComplete;

            string soundType = AudioUtils.GetAudioCardType(CardId);
            SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDTYPERTPC, soundType);
			
			// The card's health is sent as the defense stat.
			int defense = CardTypeUtils.GetCardHealth( CardId );
			SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDDEFENSERTPC, defense);

			int attack = CardTypeUtils.GetCardAttack( CardId );
			SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTPLAYEDATTACKRTPC, attack);
		}

		private void GetViewObjects ()
		{
			Hand = ViewMap.GetViewObject<HandView> (HandId);
			Card = ViewMap.GetViewObject<CardView> (CardId);

			// A TargetId of -1 means no target, so Target is set to null without a lookup.
			Target = (TargetId == -1) ? null : ViewMap.GetViewObject (TargetId);
		}

		private void HandleComplete ()
		{
			IsComplete = true;
		}
	}
}
