/*
 * Turns download signals into analytics events and sends them through
 * SendCopernicusAssetBundleDownloadEventSignal. Initialize must be called before downloads begin,
 * because it creates the event factory and attaches every listener. The manifest start takes the
 * stopwatch snapshot that the finished event measures from. A shared flag limits failure reports
 * to one until a new manifest download or server bundle download starts.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.ContentDelivery;
using BravoNor.Utilities;
using BravoNor.Game;

namespace BravoNor.CopernicusEvents
{
    public class CopernicusAssetBundleDownloadTracker
    {

        [Inject]
        public ManifestDownloadStartSignal ManifestDownloadStartSignal { private get; set; }

        [Inject]
        public AssetBundleDownloadBeginSignal AssetBundleDownloadBeginSignal { private get; set; }

        [Inject]
        public AssetBundleDownloadFailedSignal AssetBundleDownloadFailedSignal { private get; set; }

        [Inject]
        public AllAssetBundleDownloadsFinishedSignal AllAssetBundleDownloadsFinishedSignal { private get; set; }

        [Inject]
        public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }
        
        [Inject]
        public SendCopernicusAssetBundleDownloadEventSignal SendCopernicusAssetBundleDownloadEventSignal { private get; set; }

        [Inject]
        public IReachabilityDetector NetworkReachabilityDetector { private get; set; }

        [Inject]
        public Stopwatch Stopwatch { private get; set; }

        /// <summary>
        /// Null until Initialize runs; every handler uses it.
        /// </summary>
        private CopernicusAssetBundleDownloadEventFactory CopernicusAssetBundleDownloadEventFactory;

        /// <summary>
        /// Set after the first failure report. Manifest and bundle errors share this flag, so a
        /// manifest error followed by a bundle error sends only one failure event unless a reset
        /// comes between them.
        /// </summary>
        private bool HasSentErrorMessage;

        public void Initialize()
        {
            CopernicusAssetBundleDownloadEventFactory = new CopernicusAssetBundleDownloadEventFactory();
            
            ManifestDownloadStartSignal.AddListener(HandleAssetBundleManifestDownloadStarted);
            AssetBundleDownloadBeginSignal.AddListener(HandleAssetBundleDownloadsStarted);
            AllAssetBundleDownloadsFinishedSignal.AddListener(HandleAssetBundleDownloadsFinished);

            // Both error signals go to one handler, so both fall under the same limit of one
            // report.
            ManifestDownloadErrorSignal.AddListener(HandleDownloadError);
            AssetBundleDownloadFailedSignal.AddListener(HandleDownloadError);
        }

        private void HandleAssetBundleManifestDownloadStarted()
        {
            Stopwatch.SnapshotTime();
            HasSentErrorMessage = false; //Reset HasSentErrorMessage here in case the player was not able to download the initial manifest.
            CopernicusAssetBundleDownloadEvent copernicusEvent = CopernicusAssetBundleDownloadEventFactory.CreateEventForManifestDownloadStart(CurrentAssetVersion.Version, NetworkReachabilityDetector.IsOnWifi);
            SendCopernicusAssetBundleDownloadEventSignal.Dispatch(copernicusEvent);
        }

        private void HandleDownloadError(AssetBundleDownloadErrorEventArgs errorArgs)
        {
            if (CanSendErrorMessage())
            {
                CopernicusAssetBundleDownloadEvent copernicusEvent = CopernicusAssetBundleDownloadEventFactory.CreateEventForDownloadFailure(CurrentAssetVersion.Version, NetworkReachabilityDetector.IsOnWifi, errorArgs.Uri, errorArgs.ErrorMessage, errorArgs.ErrorCode);
                SendCopernicusAssetBundleDownloadEventSignal.Dispatch(copernicusEvent);
                HasSentErrorMessage = true;
            }
        }

        private void HandleAssetBundleDownloadsStarted(AssetBundleDownloadBeginArgs args)
        {
            // Bundle loads from streaming assets send no start event and do not reset the error
            // flag.
            if (!args.LoadingFromStreamingAssets)
            {
                HasSentErrorMessage = false; //Reset HasSentErrorMessage back to false here in case the player did not finish downloading the bundles.
                CopernicusAssetBundleDownloadEvent copernicusEvent = CopernicusAssetBundleDownloadEventFactory.CreateEventForAssetBundleDownloadStart(CurrentAssetVersion.Version, NetworkReachabilityDetector.IsOnWifi);
                SendCopernicusAssetBundleDownloadEventSignal.Dispatch(copernicusEvent);
            }
        }

        private void HandleAssetBundleDownloadsFinished(int downloadedBundleCount, long totalBytes)
        {
            // Elapsed stopwatch time since the snapshot taken at manifest start is multiplied by
            // 1000 and truncated to an int, so 12.3456 becomes 12345 milliseconds. This event is
            // sent whether or not an error was reported.
            CopernicusAssetBundleDownloadEvent copernicusEvent = CopernicusAssetBundleDownloadEventFactory.CreateEventForAssetBundleDownloadComplete(
                CurrentAssetVersion.Version, NetworkReachabilityDetector.IsOnWifi, (int)(Stopwatch.GetElapsedTime() * 1000), downloadedBundleCount, totalBytes);
            SendCopernicusAssetBundleDownloadEventSignal.Dispatch(copernicusEvent);
        }

        private bool CanSendErrorMessage()
        {
            return HasSentErrorMessage == false;
        }
    }
}
