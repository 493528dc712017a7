using System;
using System.Collections;

namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// Brings the cache up to the bundles the info provider names: each bundle whose version is
	/// not cached yet is queued for download, the cached ones are marked as used. The queue runs
	/// on the scheduler until it is finished; the first failed download ends it.
	/// </summary>
	public class AssetBundlesPrecacher
	{
		public event EventHandler<AssetBundleDownloadErrorEventArgs> DownloadError = (a, b) => {};
		public event EventHandler<DownloadsFinishedEventArgs> AllDownloadsComplete = (a, b) => {};

		private readonly AsyncScheduler AsyncScheduler;
		private readonly IDownloadOperationFactory DownloadOperationFactory;
		private readonly AssetBundleInfosProviderInterface AssetBundleInfosProvider;
		private readonly AssetBundleUriCreatorInterface UriCreator;
		private readonly AssetBundleCacheInterface AssetBundleCache;
		private readonly IDownloadQueue DownloadQueue;

		public AssetBundlesPrecacher(AsyncScheduler asyncScheduler, IDownloadOperationFactory downloadOperationFactory,
			AssetBundleInfosProviderInterface assetBundleInfosProvider, AssetBundleUriCreatorInterface uriCreator,
			AssetBundleCacheInterface assetBundleCache, IDownloadQueue downloadQueue)
		{
			AsyncScheduler = asyncScheduler;
			DownloadOperationFactory = downloadOperationFactory;
			AssetBundleInfosProvider = assetBundleInfosProvider;
			UriCreator = uriCreator;
			AssetBundleCache = assetBundleCache;
			DownloadQueue = downloadQueue;
		}

		/// <summary>
		/// The number of bundles queued for download.
		/// </summary>
		public int TotalDownloadCount { get; private set; }

		public void PrepareAssetBundlesDownloadQueue()
		{
			foreach (AssetBundleInfo info in AssetBundleInfosProvider.GetAssetBundleInfos())
			{
				string uri = UriCreator.CreateUriFromAssetBundleName(info.AssetBundleName);
				if (AssetBundleCache.IsVersionCached(uri, info.VersionHash))
				{
					AssetBundleCache.MarkAsUsed(uri, info.VersionHash);
					continue;
				}
				IDownloadOperation operation = DownloadOperationFactory.CreateCachedDownloadOperation(uri, info.VersionHash);
				operation.DownloadError += HandleDownloadError;
				DownloadQueue.AddDownloadOperation(operation);
				TotalDownloadCount++;
			}
		}

		public void StartPrecachingNeededAssetBundles()
		{
			DownloadQueue.Finished += HandleQueueFinished;
			DownloadQueue.StartDownloads();
			AsyncScheduler.ScheduleCoroutine(RunQueue());
		}

		private IEnumerator RunQueue()
		{
			while (DownloadQueue.IsFinished == false)
			{
				DownloadQueue.Update();
				yield return null;
			}
		}

		private void HandleDownloadError(object sender, AssetBundleDownloadErrorEventArgs e)
		{
			DownloadError(this, e);
		}

		private void HandleQueueFinished(object sender, DownloadsFinishedEventArgs e)
		{
			DownloadQueue.Finished -= HandleQueueFinished;
			AllDownloadsComplete(this, e);
		}
	}
}
