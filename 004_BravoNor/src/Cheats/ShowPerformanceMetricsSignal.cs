/*
 * Signals for the performance overlay. Showing carries a PerformanceRunType, hiding carries
 * nothing, and CheatsBinder maps each to its command.
 */
using BravoNor.AutomationServer;
using strange.extensions.signal.impl;

namespace BravoNor.Cheats
{
    public class ShowPerformanceMetricsSignal : Signal<PerformanceRunType>
    {
        public ShowPerformanceMetricsSignal()
        {
        }
    }

    public class HidePerformanceMetricsSignal : Signal
    {
        public HidePerformanceMetricsSignal()
        {
        }
    }
}
