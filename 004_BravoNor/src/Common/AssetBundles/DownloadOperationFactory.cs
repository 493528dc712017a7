/*
 * Creates cached asset bundle download operations. It gives each one the scheduler and request
 * tracker that its constructor received, so every operation shares them.
 */
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	public class DownloadOperationFactory : IDownloadOperationFactory
	{
		private readonly AsyncScheduler AsyncScheduler;
		private readonly ILastWwwRequestTracker LastWwwRequestTracker;
		
		public DownloadOperationFactory(AsyncScheduler asyncScheduler, ILastWwwRequestTracker lastWwwRequestTracker)
		{
			AsyncScheduler = asyncScheduler;
			LastWwwRequestTracker = lastWwwRequestTracker;
		}

		/// <summary>
		/// Each call builds a new operation; nothing is cached or deduplicated, so two calls for
		/// one URL give two independent operations.
		/// </summary>
		public IDownloadOperation CreateCachedDownloadOperation(string url, Hash128 versionHash)
		{
			var downloader = new CachedAssetBundleDownloadOperation(url, versionHash, AsyncScheduler, LastWwwRequestTracker);
			return downloader;
		}
	}
}
