/*
 * Parameterless signal dispatched when the chosen deck fails validation before play.
 */
using strange.extensions.signal.impl;

namespace BravoNor.ProgressionScreen
{
    public class InvalidDeckSelectedSignal : Signal
    {
        
    }
}
