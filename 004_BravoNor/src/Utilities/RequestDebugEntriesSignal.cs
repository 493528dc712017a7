/*
 * Parameterless signal that the debug menu mediator dispatches to request entries each time it
 * shows the menu.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    public class RequestDebugEntriesSignal : Signal
    {}
}
