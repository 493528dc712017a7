/*
 * Parameterless signal dispatched once the opponent is judged disconnected; it shows that dialog.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
    public class OpponentDisconnectedSignal : Signal { }
}
