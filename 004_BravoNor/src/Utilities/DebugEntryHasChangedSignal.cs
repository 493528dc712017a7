/*
 * Parameterless signal. The debug menu mediator rebuilds a menu that is on screen when it fires.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    public class DebugEntryHasChangedSignal : Signal
    {}
}
