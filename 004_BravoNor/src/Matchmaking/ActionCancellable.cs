/*
 * Adapts a plain Action to Cancelable: each Cancel call runs the wrapped action, and IsRetrying
 * always reports false.
 */
using System;
using BravoNor.Multiplayer.Networking;

namespace BravoNor.Matchmaking
{
    public class ActionCancellable : Cancelable
    {
        private readonly Action Action;
        
        public ActionCancellable(Action action)
        {
            Action = action;
        }

        public void Cancel()
        {
            Action.Invoke();
        }

        public bool IsRetrying => false;
    }
}
