/*
 * Holds the command sequence until downloads complete. Retain keeps the command running, and
 * SignalMemorial calls Release, immediately if completion already happened.
 */
using BravoNor.ContentDelivery;

namespace BravoNor.Application
{
    public class WaitForAssetBundleDownloadCompleteCommand : TimedCommand
    {
        [Inject] public SignalMemorial DownloadCompleteSignal { private get; set; }

        protected override void OnExecute()
        {
            Retain();
            DownloadCompleteSignal.AddOnce(Release);
        }
    }
}
