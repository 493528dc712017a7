/*
 * Parameterless strange signal type; its constructor adds nothing.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    public class ForceInitializeCheatsMenuSignal : Signal
    {
        public ForceInitializeCheatsMenuSignal()
        {}
    }
}
