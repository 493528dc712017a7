/*
 * Signal that carries debug menu entries as path and node pairs.
 */
using strange.extensions.signal.impl;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    public class AddDebugEntriesSignal : Signal<List<KeyValuePair<string, DebugEntryNode>>>
    {}
}
