/*
 * Event data holding a bundle URI and a size in bytes; only the constructor sets them.
 */
using System;

namespace BravoNor.Common.AssetBundles
{
	public class CachingCompleteEventArgs : EventArgs
	{
		public CachingCompleteEventArgs(string uri, long downloadSizeBytes)
		{
			this.Uri = uri;
			this.DownloadSizeBytes = downloadSizeBytes;
		}

		public string Uri { get; private set; }

		public long DownloadSizeBytes { get; private set; }
	}
}
