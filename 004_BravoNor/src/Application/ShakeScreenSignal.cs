/*
 * StrangeIoC signal that passes one ShakeData value to each listener.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class ShakeScreenSignal : Signal<ShakeData>
    {
    }
}
