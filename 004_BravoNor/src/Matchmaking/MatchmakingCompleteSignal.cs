/*
 * Payload-free signal; MatchmakingViewMediator listens to it to start the view's outro.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class MatchmakingCompleteSignal : Signal
    {
    }
}
