/*
 * An animator state behaviour that forwards its enter and exit callbacks to the listeners it
 * holds. With ActAsStateMachine set, a plain state's enter or exit is reported as a sub-state
 * machine event. That event uses the Id of an AnimationParameter made from StateMachineName, so
 * listeners get a path hash key with null state info.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Common
{

	public class StateMachineBehaviourSignal : StateMachineBehaviour
	{
		public bool ActAsStateMachine;

		public string StateMachineName;

		/// <summary>
		/// Assigned from StateMachineName on first use and then cached. Later changes to
		/// StateMachineName are not picked up.
		/// </summary>
		AnimationParameter ParentState;
		readonly List<StateMachineBehaviourListener> Listeners = new List<StateMachineBehaviourListener>();

		/// <summary>
		/// Duplicates are ignored, so attaching twice still gives one entry and one callback per
		/// event.
		/// </summary>
		public void AddListener(StateMachineBehaviourListener listener)
		{
			if (!Listeners.Contains(listener))
				Listeners.Add(listener);
		}

		public void RemoveListener(StateMachineBehaviourListener listener)
		{
			Listeners.Remove(listener);
		}

		public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (ActAsStateMachine)
			{
				AnimationParameter currentState = GetParentStateMachineParameter();
				OnStateMachineEnter(animator, currentState.Id);
			}
			else
			{
				for (var i = 0; i < Listeners.Count; i++)
					Listeners[i].OnEnterState(animator, stateInfo, layerIndex);
			}
		}

		public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
			if (ActAsStateMachine)
			{
				AnimationParameter currentState = GetParentStateMachineParameter();
				OnStateMachineExit(animator, currentState.Id);
			}
			else
			{
				for (var i = 0; i < Listeners.Count; i++)
					Listeners[i].OnExitState(animator, stateInfo, layerIndex);
			}
		}

		public override void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
		{
			for (int i = 0; i < Listeners.Count; i++)
				Listeners[i].OnEnterSubState(animator, stateMachinePathHash);
		}

		public override void OnStateMachineExit(Animator animator, int stateMachinePathHash)
		{
			for (int i = 0; i < Listeners.Count; i++)
				Listeners[i].OnExitSubState(animator, stateMachinePathHash);
		}

		AnimationParameter GetParentStateMachineParameter()
		{
			if (ParentState == null) {
				ParentState = StateMachineName;
			}

			return ParentState;
		}
    }
}
