/*
 * A generic table-driven state machine whose handlers are stored as transitions: from a state, on
 * an event, to a new state, with an action. Event scans the transitions in insertion order. The
 * first one whose state and event equal the current ones sets CurrentState and then runs its
 * action, so the action already sees the new state. An event with no match changes nothing.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Game
{
	public class AvatarStateMachine<TStateEnum, TEventEnum>
	{
		public class ArgMeta
		{
			public int ParameterId;

			public int? Integer;

			public bool? Boolean;

			public float? Float;

			public bool Trigger;
		}

		protected class Transition
		{
			public TStateEnum InitialState;

			public TEventEnum StateEvent;

			public TStateEnum NewState;

			public Action<ArgMeta> Action;
		}

		public TStateEnum CurrentState;

		protected readonly List<Transition> Transitions = new List<Transition>();

		public void AddEventHandler(TStateEnum initialState, TEventEnum stateEvent, TStateEnum newState, Action<ArgMeta> action)
		{
			Transitions.Add(new Transition
			{
				InitialState = initialState,
				StateEvent = stateEvent,
				NewState = newState,
				Action = action
			});
		}

		/// <summary>
		/// Registers a handler that runs its action and leaves the state unchanged.
		/// </summary>
		public void AddEventHandler(TStateEnum initialState, TEventEnum stateEvent, Action<ArgMeta> action)
		{
			AddEventHandler(initialState, stateEvent, initialState, action);
		}

		public void Event(TEventEnum stateEvent, ArgMeta args)
		{
			foreach (Transition transition in Transitions)
			{
				if (transition.InitialState.Equals(CurrentState) && transition.StateEvent.Equals(stateEvent))
				{
					CurrentState = transition.NewState;
					transition.Action(args);
					break;
				}
			}
		}
	}
}
