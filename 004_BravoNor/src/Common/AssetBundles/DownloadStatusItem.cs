/*
 * Tracks one download's URI, total size and bytes received so far, for display.
 */
namespace BravoNor.Common.AssetBundles
{
	public class DownloadStatusItem
	{
		public DownloadStatusItem(string uri, long totalSizeBytes)
		{
			Uri = uri;
			TotalSizeBytes = totalSizeBytes;
		}

		public string Uri { get; private set; }

		public long TotalSizeBytes { get; private set; }

		public long BytesDownloaded { get; set; }

		public override string ToString()
		{
			// Divides by 1000, not 1024: 1500 of 250000 bytes prints the URI, a newline, then "1.5
			// / 250.0kb".
			var downloadString = string.Format("{0}\n{1:0.0} / {2:0.0}kb", Uri, BytesDownloaded / 1000.0f, TotalSizeBytes / 1000.0f);
			return downloadString;
		}
	}
}
