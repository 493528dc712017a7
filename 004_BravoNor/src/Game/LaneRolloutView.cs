/*
 * Plays a lane's intro animation: PlayIntro sets the Animator's enter trigger, and when the
 * Animator reaches the state registered in Awake, CompleteSignal is dispatched.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using BravoNor.Common;
using strange.extensions.mediation.impl;

namespace BravoNor.Game
{
	[RequireComponent(typeof(Animator))]
	[RequireComponent(typeof(StateMachineBehaviourListener))]
	public class LaneRolloutView : View
	{
		public readonly Signal CompleteSignal = new Signal();

		private Animator Animator;
		private StateMachineBehaviourListener StateMachineListener;

		public LaneRolloutView()
		{
		}

		protected override void Awake()
		{
			base.Awake();
			Animator = GetComponent<Animator>();

			//apply a frame of animation to fix rotation bug
			Animator.Update(1.0f);

			StateMachineListener = GetComponent<StateMachineBehaviourListener>();
			StateMachineListener.SetAnimator(Animator);
			StateMachineListener.RegisterEnterAction(AnimatorStates.EnterState.Id,
				HandleAnimationComplete);
		}

		public void PlayIntro()
		{
			Animator.SetTrigger(AnimatorParameters.EnterTrigger.Id);
		}

		/// <summary>
		/// Sender and event arguments are ignored; listeners of CompleteSignal only learn that the
		/// enter state was reached.
		/// </summary>
		private void HandleAnimationComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			CompleteSignal.Dispatch();
		}
	}
}
