/*
 * Counts successes and failures once, in the constructor. The sequence is stored as given, so
 * later additions to it leave both counts unchanged.
 */
using System.Collections.Generic;

namespace BravoNor.Common.AssetBundles
{
	public class DownloadStatistics
	{
		public DownloadStatistics(IEnumerable<DownloadResult> downloadResults)
		{
			DownloadResults = downloadResults;
			foreach (var downloadResult in DownloadResults)
			{
				if (downloadResult.Succeeded)
				{
					SuccessfulDownloadCount++;
				}
				else
				{
					FailedDownloadCount++;
				}
			}
		}

		public IEnumerable<DownloadResult> DownloadResults { get; private set; }
		public int SuccessfulDownloadCount { get; private set; }
		public int FailedDownloadCount { get; private set; }
	}
}
