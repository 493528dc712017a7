/*
 * Parameterless signal; its listeners receive no arguments when dispatched.
 */
using strange.extensions.signal.impl;

namespace IxlaRia
{
    public class ConflictResolveWithoutIdentityChangeSignal : Signal
    {
    }
}
