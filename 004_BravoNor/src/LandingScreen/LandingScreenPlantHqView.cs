/*
 * Plant headquarters entry on the landing screen, driven by an Animator. It forwards clicks as a
 * signal and can either play an unlock sequence or jump straight to the unlocked idle state.
 * OnWaitBeforeUnlockDelayComplete shows a poof object, which hides itself when its own animation
 * completes. OnPlantHeadquartersUnlocked raises HeadquartersUnlockAnimationComplete.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System;
using UnityEngine;

namespace BravoNor.LandingScreen
{
	public class LandingScreenPlantHqView : View
	{
		public Signal ButtonClickedSignal = new Signal();
		public GameObject Button;
		public Animator Animator;
		public StateMachineBehaviourListener StateMachineBehaviorListener;
		public GameObject UnlockPoofObject;
		public AnimationEventListener UnlockPoofEventListener;
		public SpriteRenderer PlantHqImageSpriteRenderer;

		private readonly Color DarkenedColor = new Color(0.25f, 0.25f, 0.25f);

		/// <summary>
		/// Starts with an empty delegate, so raising the event needs no null check even when
		/// nothing has subscribed.
		/// </summary>
		public event EventHandler HeadquartersUnlockAnimationComplete = delegate { };
		private static readonly AnimationParameter UnlockImmediatelyHeadquartersAnimationTrigger = "UnlockImmediately";
		private static readonly AnimationParameter StartUnlockAnimationTrigger = "ShowUnlockSequence";

		public void HandleButtonClicked()
		{
			ButtonClickedSignal.Dispatch();
		}

		protected override void Awake()
		{
			// Set up before base.Awake, which can lead to mediator registration; the mediator's
			// ShowPlantHeadquartersIdle call then finds the listener already configured.
			StateMachineBehaviorListener.SetAnimator(Animator);
			UnlockPoofEventListener.AnimationComplete += OnUnlockPoofAnimationComplete;
			base.Awake();
		}

		private void OnUnlockPoofAnimationComplete(object sender, EventArgs e)
		{
			UnlockPoofObject.SetActive(false);
		}

		public void ShowPlantHeadquartersUnlockSequence()
		{
			// Darkens the sprite before the sequence starts; nothing in this class restores the
			// colour afterwards.
			PlantHqImageSpriteRenderer.color = DarkenedColor;
			Animator.SetTrigger(StartUnlockAnimationTrigger.Id);
		}

		public void ShowPlantHeadquartersIdle()
		{
			Animator.SetTrigger(UnlockImmediatelyHeadquartersAnimationTrigger.Id);
		}

		public void OnWaitBeforeUnlockDelayComplete()
		{
			UnlockPoofObject.SetActive(true);
		}

		public void OnPlantHeadquartersUnlocked()
		{
			// Raised with null EventArgs, so handlers must not read the second argument.
			HeadquartersUnlockAnimationComplete(this, null);
		}
	}
}
