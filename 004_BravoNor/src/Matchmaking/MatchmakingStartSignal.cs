/*
 * Payload-free signal type with no members beyond Signal; it is told apart from other signals only
 * by its type.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class MatchmakingStartSignal : Signal
    {
    }
}
