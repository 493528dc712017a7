/*
 * Signal carrying TurnTimerParameters when the interrupt-phase turn timer expires.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class InterruptPhaseTurnTimerCompleteSignal : Signal<TurnTimerParameters>
    {
    }
}
