/*
 * Parameterless signal that OpponentDisconnectTimerRunner dispatches each time it starts its wait
 * timer.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class OpponentDisconnectTimerStartSignal : Signal
    {
    }
}
