/*
 * Dispatches StartAssetBundleDownloadProcessSignal when run, leaving the actual download start to
 * whatever listens on that signal.
 */
using BravoNor.ContentDelivery;

namespace BravoNor.Application
{
    public class StartAssetBundleDownloadProcessCommand : TimedCommand
    {
        [Inject] public StartAssetBundleDownloadProcessSignal StartAssetBundleDownloadProcessSignal { private get; set; }

        protected override void OnExecute()
        {
            StartAssetBundleDownloadProcessSignal.Dispatch();
        }
    }
}
