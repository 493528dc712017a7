/*
 * Plain data for one asset bundle download analytics event; each factory method fills only the
 * fields for its EventType and leaves the others at their default values.
 */
namespace BravoNor.CopernicusEvents
{
    public class CopernicusAssetBundleDownloadEvent
    {
        public string AssetBundleUrlPath;
        public int DownloadDurationMilliseconds;
        public int DownloadCount;
        public long DownloadSizeBytes;
        public bool OnWifi;
        public string ErrorMessage;
        public int ErrorCode;
        public string AssetBundleVersion;
        public string EventType;
    }
}
