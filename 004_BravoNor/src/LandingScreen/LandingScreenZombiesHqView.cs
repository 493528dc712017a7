/*
 * Zombie headquarters entry driven by an Animator. It can show a locked state, an unlocked state
 * or the unlock sequence, forwards clicks, and reports the end of the unlock animation through
 * UnlockCompleteSignal. The poof object hides itself when its own animation completes.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
using TMPro;
using UnityEngine;

namespace BravoNor.LandingScreen
{
	public class LandingScreenZombiesHqView : View
	{
		public Signal ButtonClickedSignal = new Signal();
		public Signal UnlockCompleteSignal = new Signal();
		public GameObject Button;
		public TextMeshPro UnlockText;
		public Animator Animator;
		public StateMachineBehaviourListener StateMachineBehaviourListener;
		public SpriteRenderer ZombieHqSpriteRenderer;
		public GameObject UnlockPoofObject;
		public AnimationEventListener UnlockPoofEventListener;

		private readonly Color DarkenedColor = new Color(0.25f, 0.25f, 0.25f);

		private static readonly AnimationParameter LockHeadquartersAnimationTrigger = "Lock";
		private static readonly AnimationParameter UnlockImmediatelyHeadquartersAnimationTrigger = "UnlockImmediately";
		private static readonly AnimationParameter StartUnlockAnimationTrigger = "StartUnlockAnimation";

		protected override void Awake()
		{
			UnlockPoofEventListener.AnimationComplete += OnPoofAnimationComplete;
			base.Awake();
		}

		private void OnPoofAnimationComplete(object sender, EventArgs e)
		{
			UnlockPoofObject.SetActive(false);
		}

		public void HandleButtonClicked()
		{
			ButtonClickedSignal.Dispatch();
		}

		public void OnWaitBeforeUnlockDelayComplete()
		{
		}

		public void UpdateUnlockText(string text)
		{
			UnlockText.text = text;
		}

		public void ShowAsLocked()
		{
			// The locked state and the unlock sequence both darken the sprite, while
			// ShowAsUnlocked leaves the colour as it is.
			ZombieHqSpriteRenderer.color = DarkenedColor;
			Animator.SetTrigger(LockHeadquartersAnimationTrigger.Id);
		}

		public void ShowAsUnlocked()
		{
			Animator.SetTrigger(UnlockImmediatelyHeadquartersAnimationTrigger.Id);
		}

		public void ShowZombieHqUnlockSequence()
		{
			ZombieHqSpriteRenderer.color = DarkenedColor;
			Animator.SetTrigger(StartUnlockAnimationTrigger.Id);
		}

		public void OnZombieHeadquartersUnlocked()
		{
			// The mediator listens for this signal to remove its top HUD override and to announce
			// that the sequence has been shown.
			UnlockCompleteSignal.Dispatch();
		}
	}
}
