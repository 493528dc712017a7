/*
 * String signal whose message the mediator shows in the error dialog.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Matchmaking
{
    public class MatchmakingErrorSignal : Signal<string>
    {
    }
}
