/*
 * Declares three StrangeIoC signals: focus lost with no payload, focus gained carrying a float,
 * and pause status carrying a bool.
 */
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class AppLostFocusSignal : Signal
    {
    }

    public class AppGainedFocusSignal : Signal<float>
    {
    }

    public class AppPauseStatusChangedSignal : Signal<bool>
    {
    }
}
