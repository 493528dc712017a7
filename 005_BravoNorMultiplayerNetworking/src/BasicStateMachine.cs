/*
 * Keeps a table of named states, each pairing a value of type T with an action run on entry, and
 * tracks which name is current. Set adds or replaces an entry, TransitionTo switches the current
 * name and runs that entry's action, and GetCurrentState returns the stored value. A name must be
 * Set before any transition or read uses it.
 */
using System;
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class BasicStateMachine<T>
    {
        string CurrentState;
        private readonly Dictionary<string, StateAndTransitionAction<T>> States = new Dictionary<string, StateAndTransitionAction<T>>();

        /// <summary>
        /// The name is stored before the lookup, so a transition to an unknown name leaves that
        /// name current and later GetCurrentState calls throw as well.
        /// </summary>
        public virtual void TransitionTo(string state)
        {
            CurrentState = state;
            GetCurrentStateAndAction().TransitionAction();
        }

        private StateAndTransitionAction<T> GetCurrentStateAndAction()
        {
            try
            {
                return States[CurrentState];
            }
            catch (Exception e)
            {
                // A missing key and a null current name both fail the lookup, and either one is
                // rethrown as MissingStateException with the original message appended.
                throw new MissingStateException("cannot transition to invalid or missing state: " + e.Message);
            }
        }

        public virtual void Set(string stateName, T state)
        {
            Set(stateName, state, () => { });
        }

        public virtual T GetCurrentState()
        {
            return GetCurrentStateAndAction().State;
        }

        public virtual void Clear()
        {
            CurrentState = null;
            States.Clear();
        }

        public virtual void Set(string stateName, T state, System.Action transitionAction)
        {
            var internalState = new StateAndTransitionAction<T>
            {
                State = state,
                TransitionAction = transitionAction
            };
            States[stateName] = internalState;
        }
    }
}
