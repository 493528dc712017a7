/*
 * String state names passed to the matchmaking state machine's TransitionTo.
 */
namespace BravoNor.Multiplayer.Networking
{
    public class MatchmakingState
    {
        public const string UNCANCELLABLE_STATE = "uncancellable";
        public const string CANCELLABLE_STATE = "cancellable";
    }
}
