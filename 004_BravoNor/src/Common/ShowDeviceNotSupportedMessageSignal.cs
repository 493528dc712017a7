/*
 * Parameterless signal; dispatching it requests the device-not-supported message.
 */
using BravoNor.Application;
using strange.extensions.signal.impl;

namespace BravoNor.Common
{
    public class ShowDeviceNotSupportedMessageSignal : Signal
    {
    }
}
