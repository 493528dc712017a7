/*
 * StrangeIoC signal that passes one NavigationType value to each listener.
 */
using BravoNor.Common;
using strange.extensions.signal.impl;

namespace BravoNor.Application
{
    public class NavigateToScreenSignal : Signal<NavigationType>
    {
    }
}
