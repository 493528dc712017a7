/*
 * Signal carrying TurnTimerParameters when the mulligan-phase turn timer expires.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class MulliganPhaseTurnTimerCompleteSignal : Signal<TurnTimerParameters>
    {
    }
}
