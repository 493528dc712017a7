using System;
using System.Collections;
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	/// <summary>
	/// Downloads one asset bundle into the engine's cache (or finds it there), on the scheduler's
	/// coroutines. It ends either done or in error, never both; events tell each step.
	/// </summary>
	public class CachedAssetBundleDownloadOperation : IDownloadOperation
	{
		/// <summary>
		/// Each event starts with an empty handler, so raising it needs no null check, even with no
		/// subscribers.
		/// </summary>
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
			// A second Start throws rather than scheduling a second download coroutine.
			if (IsStarted)
			{
				throw new InvalidOperationException("The download of " + Url + " was already started.");
			}
			IsStarted = true;
			AsyncScheduler.ScheduleCoroutine(Download());
		}

		private IEnumerator Download()
		{
			// The engine's cache must be ready before LoadFromCacheOrDownload. Each pass of this
			// loop waits one frame.
			while (Caching.ready == false)
			{
				yield return null;
			}

			// StartTime is taken after the cache wait, so the wait is not counted. DownloadStarted
			// always reports size 0 here, because the size is set only after the download.
			StartTime = DateTime.UtcNow;
			DownloadStarted(this, new DownloadStartedEventArgs(Url, DownloadSizeBytes));

			string assetBundleUri = AssetBundleHelper.EscapeUrl(Url);
			// Version selects the cached copy: a bundle already cached under this hash is loaded
			// without downloading.
			using (WWW www = WWW.LoadFromCacheOrDownload(assetBundleUri, Version))
			{
				LastWwwRequestTracker.LastWwwRequestUrl = assetBundleUri;
				// Stops waiting on either completion or an error, so a failed request does not
				// keep the coroutine polling.
				while (www.isDone == false && string.IsNullOrEmpty(www.error))
				{
					yield return null;
				}

				EndTime = DateTime.UtcNow;
				// On error, IsError is set and IsDone stays false. Neither DownloadComplete nor
				// DownloadCached fires after yield break.
				if (string.IsNullOrEmpty(www.error) == false)
				{
					ErrorMessage = www.error;
					IsError = true;
					DownloadError(this, new AssetBundleDownloadErrorEventArgs(Url, www.error));
					yield break;
				}

				// Progress is raised once, at full size, for example 2048 of 2048 bytes. No
				// partial progress is reported.
				DownloadSizeBytes = www.bytes.Length;
				DownloadProgress(this, new AssetBundleDownloadProgressEventArgs(Url, DownloadSizeBytes, DownloadSizeBytes));
				// IsDone is set before DownloadComplete, so handlers already see the finished
				// state.
				IsDone = true;
				DownloadComplete(this, new AssetBundleDownloadCompleteEventArgs(Url, DownloadSizeBytes, null));
			}

			DownloadCached(this, new CachingCompleteEventArgs(Url, DownloadSizeBytes));
		}
	}
}
