/*
 * One reward option's view: a choose-button handler raises RewardChooseButtonClickedSignal,
 * PlayAnimation sets animator triggers, and when the animator enters its done state the option
 * deactivates itself and dispatches AnimationDidFinishSignal.
 */
using UnityEngine;
using System;
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.Engine.Data;

namespace BravoNor.GameOver
{
	public class CardRewardOptionView : View
	{
		public Signal RewardChooseButtonClickedSignal = new Signal();
		public Signal AnimationDidFinishSignal = new Signal();
		public GameObject RewardAttachPoint;
		public GameObject PreVisGameObject;
		private Animator Animator;
		
		protected override void Awake()
		{
			Animator = GetComponent<Animator>();
			var listener = GetComponent<StateMachineBehaviourListener>();
			listener.RegisterEnterAction(AnimatorStates.DoneState.Id, HandleAnimationFinished);
			// The preview object starts hidden.
			PreVisGameObject.SetActive(false);
		}

		public void HandleChoiceSelected()
		{
			RewardChooseButtonClickedSignal.Dispatch();
		}
		
		public void PlayAnimation( string animationTriggerName )
		{
			Animator.SetTrigger(animationTriggerName);
		}

		void HandleAnimationFinished(System.Object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			// Deactivated before dispatching, so listeners see the option already hidden.
			gameObject.SetActive(false);
			AnimationDidFinishSignal.Dispatch();
		}
	}
}
