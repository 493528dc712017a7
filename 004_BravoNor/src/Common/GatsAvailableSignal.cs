/*
 * Declares a parameterless signal that GatsInitializer dispatches once GATS loading ends.
 */
using LanroNix.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class GatsAvailableSignal : Signal
    {
    }
}
