using System;
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// One bundle download into the engine's bundle cache, run by a CachedDownloader; its events are
	/// passed on. The operation is done once the bundle is cached; a failed one is in error and never
	/// done.
	/// </summary>
	public class CachedAssetBundleDownloadOperation : IDownloadOperation
	{
		public event EventHandler<DownloadStartedEventArgs> DownloadStarted = (a, b) => {};
		public event EventHandler<AssetBundleDownloadProgressEventArgs> DownloadProgress = (a, b) => {};
		public event EventHandler<AssetBundleDownloadCompleteEventArgs> DownloadComplete = (a, b) => {};
		public event EventHandler<AssetBundleDownloadErrorEventArgs> DownloadError = (a, b) => {};
		public event EventHandler<CachingCompleteEventArgs> DownloadCached = (a, b) => {};

		private readonly AsyncScheduler AsyncScheduler;
		private readonly ILastWwwRequestTracker LastWwwRequestTracker;

		public CachedAssetBundleDownloadOperation(string url, Hash128 version, AsyncScheduler asyncScheduler, ILastWwwRequestTracker lastWwwRequestTracker)
		{
			Url = url;
			Version = version;
			AsyncScheduler = asyncScheduler;
			LastWwwRequestTracker = lastWwwRequestTracker;
		}

		public string Url { get; private set; }
		public bool IsStarted { get; private set; }
		public bool IsError { get; private set; }
		public string ErrorMessage { get; private set; }
		public bool IsDone { get; private set; }
		public Hash128 Version { get; private set; }
		public DateTime StartTime { get; private set; }
		public DateTime EndTime { get; private set; }
		public long DownloadSizeBytes { get; private set; }

		public void Start()
		{
			if (IsStarted)
			{
				throw new InvalidOperationException("The download of " + Url + " has already been started.");
			}

			IsStarted = true;
			StartTime = DateTime.UtcNow;

			var downloader = new CachedDownloader(AsyncScheduler, LastWwwRequestTracker);
			downloader.DownloadStarted += HandleDownloadStarted;
			downloader.DownloadProgress += (sender, args) => DownloadProgress(this, args);
			downloader.DownloadComplete += (sender, args) => DownloadComplete(this, args);
			downloader.DownloadError += HandleDownloadError;
			downloader.CachingComplete += HandleCachingComplete;
			downloader.DownloadAsync(Url, Version);
		}

		private void HandleDownloadStarted(object sender, DownloadStartedEventArgs args)
		{
			DownloadSizeBytes = args.DownloadSizeBytes;
			DownloadStarted(this, args);
		}

		private void HandleDownloadError(object sender, AssetBundleDownloadErrorEventArgs args)
		{
			ErrorMessage = args.ErrorMessage;
			IsError = true;
			EndTime = DateTime.UtcNow;
			DownloadError(this, args);
		}

		private void HandleCachingComplete(object sender, CachingCompleteEventArgs args)
		{
			IsDone = true;
			EndTime = DateTime.UtcNow;
			DownloadCached(this, args);
		}
	}
}
