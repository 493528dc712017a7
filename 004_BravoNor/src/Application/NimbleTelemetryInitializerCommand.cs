/*
 * On execute, turns Nimble telemetry on or off to match the EnableUsageSharing flag in the stored
 * local data, finishing synchronously without Retain.
 */
using BravoNor.LocalDataStore;

namespace BravoNor.Application
{
    public class NimbleTelemetryInitializerCommand : TimedCommand
    {
        [Inject]
        public NimbleTelemetry NimbleTelemetry { private get; set; }
        [Inject]
        public LocalDataProvider LocalDataProvider { private get; set; }

        protected override void OnExecute()
        {
            NimbleTelemetry.SetEnabled(LocalDataProvider.GetLocalData().EnableUsageSharing);
        }
    }
}
