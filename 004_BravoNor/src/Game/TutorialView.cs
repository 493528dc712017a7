/*
 * Drives a tutorial prefab through its Animator. Awake hooks animator state entries through the
 * required listener component: the sequence-complete parameter, the wait-for-input tag and the
 * complete tag each map to one of three public signals. ShowNextStep sets the next trigger to move
 * the animator on. The view reports no overlap with any point.
 */
using BravoNor.Common;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Game
{
	[RequireComponent(typeof(StateMachineBehaviourListener))]
	public class TutorialView : View, ViewObject
	{
		public static AnimationParameter SequenceComplete = new AnimationParameter
		{
			Name = "SequenceComplete"
		};

		private Animator Animator;
		private StateMachineBehaviourListener AnimatorListener;
		public readonly Signal WaitForInputSignal = new Signal();
		public readonly Signal ReadyForNextSequenceSignal = new Signal();
		public readonly Signal CompleteSignal = new Signal();

		protected override void Awake()
		{
			base.Awake();

			Animator = GetComponent<Animator>();
			AnimatorListener = GetComponent<StateMachineBehaviourListener>();
			// The listener must have the animator before the enter actions that depend on its
			// states are registered.
			AnimatorListener.SetAnimator(Animator);
			AnimatorListener.RegisterEnterAction(SequenceComplete.Id, HandleReadyForNextSequence);
			AnimatorListener.RegisterEnterAction(AnimatorTags.WaitForInput.Id, HandleEnteredWaitForInputState);
			AnimatorListener.RegisterEnterAction(AnimatorTags.Complete.Id, HandleViewComplete);
		}

		private void HandleReadyForNextSequence(object sender, StateMachineBehaviourListener.AnimatorEventArgs e)
		{
			ReadyForNextSequenceSignal.Dispatch();
		}

		private void HandleViewComplete(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			CompleteSignal.Dispatch();
		}

		private void HandleEnteredWaitForInputState(object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			WaitForInputSignal.Dispatch();
		}

		public void ShowNextStep()
		{
			Animator.SetTrigger(AnimatorParameters.NextTrigger.Id);
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public bool Overlaps(Vector2 point)
		{
			// Always false, so no point counts as inside this view.
			return false;
		}
	}
}
