/*
 * Raises AssetBundleDownloadCompleteSignal when run. SignalMemorial records that dispatch, and
 * WaitForAssetBundleDownloadCompleteCommand releases on it.
 */
using BravoNor.ContentDelivery;

namespace BravoNor.Application
{
    public class DispatchAssetBundleDownloadCompleteSignalCommand : TimedCommand
    {
        [Inject] public AssetBundleDownloadCompleteSignal DownloadCompleteSignal { private get; set; }

        protected override void OnExecute()
        {
            DownloadCompleteSignal.Dispatch();
        }
    }
}
