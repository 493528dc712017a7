/*
 * Signal with no payload; it declares no members of its own.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Identity
{
    public class OnlineRequiredForIdentitySignal : Signal
    {
    }
}
