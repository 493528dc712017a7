/*
 * Parameterless signal that carries no data to its listeners.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class ConflictResolveWithIdentityChangeSignal : Signal
    {
    }
}
