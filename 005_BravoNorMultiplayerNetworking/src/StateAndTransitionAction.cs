namespace BravoNor.Multiplayer.Networking
{
    public class StateAndTransitionAction<T>
    {
        public T State;
        public System.Action TransitionAction;
    }
}
