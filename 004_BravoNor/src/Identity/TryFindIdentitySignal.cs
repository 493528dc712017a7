/*
 * Signal with no payload that triggers an identity lookup.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    public class TryFindIdentitySignal : Signal
    {
    }
}
