/*
 * A parameterless signal; listeners receive no data when it is dispatched.
 */
using BravoNor.Game;
using strange.extensions.signal.impl;

namespace BravoNor
{
    public class ShowPreviousLevelSignal : Signal
    {}
}
