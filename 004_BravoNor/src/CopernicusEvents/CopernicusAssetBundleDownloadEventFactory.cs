/*
 * Builds download analytics events, one method per stage. Each event is tagged with an EventType
 * string, the asset version and the Wi-Fi flag; fields a stage does not set stay null, zero or
 * false.
 */
namespace BravoNor.CopernicusEvents
{
    public class CopernicusAssetBundleDownloadEventFactory
    {
        /// <summary>
        /// Used when the manifest download starts; carries no timing or counts.
        /// </summary>
        public CopernicusAssetBundleDownloadEvent CreateEventForManifestDownloadStart(string assetBundleVersion, bool onWifi)
        {
            return new CopernicusAssetBundleDownloadEvent()
            {
                EventType = "Manifest",
                AssetBundleVersion = assetBundleVersion,
                OnWifi = onWifi
            };
        }

        public CopernicusAssetBundleDownloadEvent CreateEventForAssetBundleDownloadStart(string assetBundleVersion, bool onWifi)
        {
            return new CopernicusAssetBundleDownloadEvent()
            {
                EventType = "Bundles",
                AssetBundleVersion = assetBundleVersion,
                OnWifi = onWifi
            };
        }

        /// <summary>
        /// Only this event carries the duration, bundle count and byte total, which the tracker
        /// computes.
        /// </summary>
        public CopernicusAssetBundleDownloadEvent CreateEventForAssetBundleDownloadComplete(string assetBundleVersion, bool onWifi, int downloadDurationMilliseconds, int downloadedBundleCount, long downloadSizeBytes)
        {
            return new CopernicusAssetBundleDownloadEvent()
            {
                EventType = "Complete",
                AssetBundleVersion = assetBundleVersion,
                DownloadDurationMilliseconds = downloadDurationMilliseconds,
                DownloadCount = downloadedBundleCount,
                DownloadSizeBytes = downloadSizeBytes,
                OnWifi = onWifi
            };
        }

        /// <summary>
        /// Only failure events carry the URL, error message and error code.
        /// </summary>
        public CopernicusAssetBundleDownloadEvent CreateEventForDownloadFailure(string assetBundleVersion, bool onWifi, string assetBundleUrl, string errorMessage, int errorCode)
        {
            return new CopernicusAssetBundleDownloadEvent()
            {
                EventType = "Failure",
                AssetBundleVersion = assetBundleVersion,
                OnWifi = onWifi,
                AssetBundleUrlPath = assetBundleUrl,
                ErrorMessage = errorMessage,
                ErrorCode = errorCode
            };
        }
    }
}
