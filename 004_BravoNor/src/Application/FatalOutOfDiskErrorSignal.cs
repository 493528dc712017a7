/*
 * Payload-free StrangeIoC signal; listeners are invoked with no arguments.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class FatalOutOfDiskErrorSignal : Signal
    {
    }
}
