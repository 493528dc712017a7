/*
 * Payload-free signal, dispatched by the mediator when a cancellable search is dismissed.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class MatchmakingDismissedSignal : Signal
    {
    }
}
