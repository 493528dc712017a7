/*
 * Table-driven state machine: Event looks up the first transition that matches the current state
 * and event, falling back to state-independent global transitions. It sets the new state, then
 * runs the transition's action.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
	public class GenericStateMachine<TStateEnum, TEventEnum>
	{
		private class Transition
		{
			public TStateEnum InitialState;
			public TEventEnum StateEvent;
			public TStateEnum NewState;
			public Action Action;
		}
		/// <summary>
		/// Starts at default(TStateEnum), which is the zero member for an enum, until set by the
		/// caller.
		/// </summary>
		public TStateEnum CurrentState;

		private readonly List<Transition> Transitions = new List<Transition>();
		private readonly List<Transition> GlobalTransitions = new List<Transition>();


		public void AddEventHandler(TStateEnum initialState, TEventEnum stateEvent, TStateEnum newState, Action action)
		{
			Transitions.Add(new Transition { InitialState = initialState, StateEvent = stateEvent, NewState = newState, Action = action });
		}

		/// <summary>
		/// Handles the event without changing state: NewState equals initialState.
		/// </summary>
		public void AddEventHandler(TStateEnum initialState, TEventEnum stateEvent, Action action)
		{
			Transitions.Add(new Transition { InitialState = initialState, StateEvent = stateEvent, NewState = initialState, Action = action });
		}

		/// <summary>
		/// Global transitions ignore CurrentState; their InitialState is never read.
		/// </summary>
		public void AddGlobalEventHandler(TEventEnum stateEvent, TStateEnum newState, Action action)
		{
			GlobalTransitions.Add(new Transition { StateEvent = stateEvent, NewState = newState, Action = action });
		}

		/// <summary>
		/// State-specific transitions always win over global ones, and within each list the
		/// earliest added match wins. An event with no match is ignored.
		/// </summary>
		public virtual void Event(TEventEnum stateEvent)
		{
			foreach (Transition tran in Transitions)
			{
				if (tran.InitialState.Equals(CurrentState) && tran.StateEvent.Equals(stateEvent))
				{
					TransitionToNextState(tran);
					return;
				}
			}

            foreach (Transition tran in GlobalTransitions)
			{
				if (tran.StateEvent.Equals(stateEvent))
				{
					TransitionToNextState(tran);
					return;
				}
			}
		}

		/// <summary>
		/// The state changes before the action runs, so the action already sees the new state. The
		/// action must be non-null.
		/// </summary>
		private void TransitionToNextState(Transition transition)
		{
			CurrentState = transition.NewState;
			transition.Action.Invoke();
		}
	}
}
