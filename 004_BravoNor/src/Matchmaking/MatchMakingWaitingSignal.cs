/*
 * Strange signal that carries one string value to each listener on Dispatch.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class MatchMakingWaitingSignal : Signal<string>
    {
    }
}
