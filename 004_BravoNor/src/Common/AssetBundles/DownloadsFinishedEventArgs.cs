/*
 * Event data wrapping the statistics of a batch of downloads.
 */
using System;

namespace BravoNor.Common.AssetBundles
{
	public class DownloadsFinishedEventArgs : EventArgs
	{
		public DownloadsFinishedEventArgs(DownloadStatistics downloadStatistics)
		{
			DownloadStatistics = downloadStatistics;
		}

		public DownloadStatistics DownloadStatistics { get; private set; }
	}
}
