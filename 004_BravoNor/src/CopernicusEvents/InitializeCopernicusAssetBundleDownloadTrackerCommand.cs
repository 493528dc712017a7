/*
 * Timed command that starts the injected asset bundle download tracker by calling its Initialize
 * method when it executes.
 */
using BravoNor.Application;

namespace BravoNor.CopernicusEvents
{
    public class InitializeCopernicusAssetBundleDownloadTrackerCommand : TimedCommand
    {
        [Inject]
        public CopernicusAssetBundleDownloadTracker CopernicusAssetBundleDownloadTracker { private get; set; }

        protected override void OnExecute()
        {
            CopernicusAssetBundleDownloadTracker.Initialize();
        }
    }
}
