/*
 * Animates one card being drawn into a hand. It spawns a spinner prefab near the start position
 * and waits a staggered delay. It then places the card at its start scale and position, shows or
 * hides its face by ownership, and plays the appear sound. After IntroTime it either resumes at
 * once or, with PauseAfterIdle set, dispatches IdleSignal and waits for an outside Resume call.
 * Resume tweens the card to the hand. When the move ends, the hand owns the card, the spinner is
 * destroyed, playability is set for local cards and CompleteSignal fires.
 */
using System;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using UnityEngine;
using Assets.Scripts.Utilities;
using BravoNor.Common;
using strange.extensions.context.api;
using Object = UnityEngine.Object;

namespace BravoNor.Game
{
	public class RegularDrawCardAnimation : DrawCardAnimation
	{
		public RegularDrawCardAnimationProperties Properties;

		/// <summary>
		/// When this is true, the animation stops after the intro until Resume is called.
		/// </summary>
		public bool PauseAfterIdle;
		private bool AnimationsComplete;
		private MecanimControlledViewComponent Spinner;

		public readonly strange.extensions.signal.impl.Signal IdleSignal = new strange.extensions.signal.impl.Signal();

		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject RootView
		{
			private get; set;
		}

		[Inject]
		public TweenFactory TweenFactory
		{
			private get; set;
		}

		[Inject]
		public CardPlayabilitySetter PlayabilitySetter
		{
			private get; set;
		}

		[Inject]
		public GenericSoundSignal SoundSignal
		{
			private get; set;
		}

		[Inject]
		public GameModel GameModel
		{
			private get; set;
		}

		[Inject]
		public SoundManagerInterface SoundManager
		{
			private get; set;
		}

		[Inject]
		public CardTypeUtils CardTypeUtils
		{
			private get; set;
		}

		[Inject]
		public AudioUtils AudioUtils
		{
			private get; set;
		}

		[Inject]
		public ResourceInstantiator ResourceInstantiator
		{
			private get; set;
		}

		[Inject]
		public ObjectLifecycleManager ObjectLifecycleManager
		{
			private get; set;
		}

		/// <summary>
		/// This returns true from the start, unlike IsCompleted, which waits for the move to the
		/// hand.
		/// </summary>
		public override bool CanYield()
		{
			return true;
		}

		override protected void OnStarted()
		{
			Spinner = ResourceInstantiator.InstantiatePrefab<MecanimControlledViewComponent>("Prefabs/UI/Game/Card_spin", RootView);

			// The spinner sits 0.2 units in negative z from the card's start position.
			Spinner.gameObject.transform.position = Properties.StartPosition + new Vector3(0f, 0f, -0.2f);

			Spinner.SendTrigger(AnimatorParameters.ExitTrigger);

			// Cards are staggered by their index. With InitialDelay 0.2 and DelayBetweenCards 0.1,
			// the card at index 3 starts at 0.3 + 0.2 = 0.5 seconds.
			float delayTime = (Properties.DelayBetweenCards * IndexInAnimation) + Properties.InitialDelay;

			TweenFactory.DelayedCall(delayTime, StartIntro);
		}

		private void StartIntro()
		{
			int cardId = Card.GetCardEntityId();

			// Only the local player's cards show their face and update the last-drawn audio stats.
			if (GameModel.IsLocalPlayersCard(cardId))
			{
				Card.ShowInHand();

				string soundType = AudioUtils.GetAudioCardType(cardId);
				SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTDRAWNTYPERTPC, soundType);

				int defense = CardTypeUtils.GetCardHealth(cardId);
				SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTDRAWNDEFENSERTPC, defense);

				int attack = CardTypeUtils.GetCardAttack(cardId);
				SoundManager.GlobalStatUpdate(AudioRTPCList.METACARDSLASTDRAWNATTACKRTPC, attack);
			}
			else
			{
				Card.HideInHand();
			}

			SoundSignal.Dispatch(GenericSoundData.GetInstance("Play_UI_Game_Card_Player_Appear"));

			GameObject go = Card.GetGameObject();

			go.transform.localScale = Properties.StartScale;
			go.transform.position = Properties.StartPosition;
			TweenFactory.DelayedCall(Properties.IntroTime, HandleIntroComplete);
		}

		private void HandleIntroComplete()
		{
			if (PauseAfterIdle)
			{
				IdleSignal.Dispatch();
			}
			else
			{
				Resume();
			}
		}

		/// <summary>
		/// This is public so a caller that received IdleSignal can continue the animation.
		/// </summary>
		public void Resume ()
		{
            GameObject go = Card.GetGameObject ();

            Vector3 targetScale = Hand.GetScaleForCard (Card);
			LTDescr scaleTween = TweenFactory.Scale (go, targetScale, Properties.AnimateToHandTime);
			scaleTween.tweenType = Properties.AnimateToHandCurve;

			LTDescr moveTween = TweenFactory.Move (go, Destination, Properties.AnimateToHandTime);
			moveTween.tweenType = Properties.AnimateToHandCurve;
			// Completion depends only on the move tween, and the scale tween runs for the same
			// duration.
			moveTween.onComplete += HandleAnimationComplete;

			// The hand is repositioned as soon as the tweens start, not when they finish.
			Hand.RepositionCards ();

			SoundSignal.Dispatch (GenericSoundData.GetInstance ("Play_UI_Game_Card_Draw"));
		}

		private void HandleAnimationComplete()
		{
			// The hand takes ownership only at the end, which is also when the spinner is
			// destroyed.
			Hand.OwnCard(Card);
			ObjectLifecycleManager.Destroy(Spinner.gameObject);

			if (GameModel.IsLocalPlayersCard(Card.GetCardEntityId()))
			{
				PlayabilitySetter.SetCardPlayability(Card);
			}

			AnimationsComplete = true;

			CompleteSignal.Dispatch(this);
		}

		public override bool IsCompleted()
		{
			return AnimationsComplete;
		}
	}
}
