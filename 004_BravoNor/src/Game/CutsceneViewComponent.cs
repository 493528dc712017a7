/*
 * Unity view on the cutscene prefab that turns animator state into signals. On Awake it takes the
 * Animator and registers with the required StateMachineBehaviourListener, so entering the hidden
 * state dispatches CompleteSignal; YieldEarly dispatches YieldSignal. CutsceneAnimation sends
 * triggers through SendTrigger, listens to both signals and stores its funnel events here.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using BravoNor.CopernicusEvents;
using BravoNor.Common;

namespace BravoNor.Game
{
	/// <summary>
	/// RequireComponent makes Unity add the Animator and the listener, so the GetComponent calls in
	/// Awake find them; ExecuteInEditMode lets Awake run in the editor as well.
	/// </summary>
	[RequireComponent (typeof (StateMachineBehaviourListener))]
	[RequireComponent (typeof (Animator))]
	[ExecuteInEditMode]
	public class CutsceneViewComponent : View
	{
		/// <summary>
		/// Nullable: null means there is no event to report.
		/// </summary>
		public CopernicusFunnelEventsVersionThree? StartFunnelEvent;
		public CopernicusFunnelEventsVersionThree? EndFunnelEvent;

		Animator Animator;
		public readonly Signal CompleteSignal = new Signal();
		public readonly Signal YieldSignal = new Signal();

		protected override void Awake () 
		{
			base.Awake();
			Animator = GetComponent<Animator> ();
			SetupStateMachineListener();
		}

		void SetupStateMachineListener ()
		{
			StateMachineBehaviourListener listener = GetComponent<StateMachineBehaviourListener>();
			listener.SetAnimator(Animator);
			listener.RegisterEnterAction(AnimatorStates.HiddenState.Id, HandleHiddenState);
		}

		void HandleHiddenState (object sender, StateMachineBehaviourListener.AnimatorEventArgs animatorEventArgs)
		{
			CompleteSignal.Dispatch();
		}

		public void YieldEarly ()
		{
			YieldSignal.Dispatch();
		}

		public void SendTrigger (AnimationParameter parameter)
		{
			Animator.SetTrigger(parameter.Id);
		}

		public void SetPosition( float x, float y )
		{
			Vector3 position = gameObject.transform.position;
			position.x = x;
			position.y = y;
			gameObject.transform.position = position;
		}

		public GameObject GetGameObject()
		{
			return gameObject;
		}

		public Signal GetCompleteSignal () 
		{
			return CompleteSignal;
		}

		public Signal GetYieldSignal () 
		{
			return YieldSignal;
		}

		public bool IsHidden ()
		{
			// Only animator layer 0 is checked, by comparing the current state's short name hash
			// with the hidden state id.
			AnimatorStateInfo stateInfo = Animator.GetCurrentAnimatorStateInfo(0);
			return (stateInfo.shortNameHash == AnimatorStates.HiddenState.Id);
		}
	}
}
