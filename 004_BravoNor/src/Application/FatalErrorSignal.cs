/*
 * StrangeIoC signal that passes one string argument to its listeners when dispatched.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class FatalErrorSignal : Signal<string>
    {
    }
}
