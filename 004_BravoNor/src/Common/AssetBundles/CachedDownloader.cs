/*
 * Downloads one asset bundle through Unity's WWW cache and reports its progress as events.
 * DownloadAsync hands a coroutine to the scheduler. The coroutine waits for the cache, raises
 * DownloadStarted, then polls the request once per frame and raises DownloadProgress each time. It
 * ends with DownloadError, or with DownloadComplete followed by CachingComplete.
 */
using System;
using System.Collections;
using JetBrains.Annotations;
using BravoNor.Application;
using UnityEngine;

namespace BravoNor.Common.AssetBundles
{
	public class CachedDownloader
	{
		public event EventHandler<CachingCompleteEventArgs> CachingComplete = (a, b) => {};
		public event EventHandler<DownloadStartedEventArgs> DownloadStarted = (a, b) => {};
		public event EventHandler<AssetBundleDownloadErrorEventArgs> DownloadError = (a, b) => {};
		public event EventHandler<AssetBundleDownloadCompleteEventArgs> DownloadComplete = (a, b) => {};
		public event EventHandler<AssetBundleDownloadProgressEventArgs> DownloadProgress = (a, b) => {};
		
		private readonly AsyncScheduler AsyncScheduler;
		private readonly ILastWwwRequestTracker LastWwwRequestTracker;
		
		public CachedDownloader(AsyncScheduler asyncScheduler, ILastWwwRequestTracker lastWwwRequestTracker)
		{
			AsyncScheduler = asyncScheduler;
			LastWwwRequestTracker = lastWwwRequestTracker;
		}
		
		public void DownloadAsync(string fileUri, Hash128 version)
		{
			// The size passed is 1, so progress is a fraction: progress 0.6 gives (long)0.6 = 0
			// bytes, and only a finished request reports 1.
			AsyncScheduler.ScheduleCoroutine(DownloadInternal(fileUri, version, 1L).ToCoroutineMethod());
		}
		
		private IEnumerator DownloadInternal(string uri, Hash128 version, long totalFileSizeBytes)
		{
			// LoadFromCacheOrDownload needs the cache to be ready, so the coroutine yields one
			// frame at a time until it is.
			while (Caching.ready == false)
			{
				yield return null;
			}
			
			DownloadStarted(this, new DownloadStartedEventArgs(uri, totalFileSizeBytes));
			
			string assetBundleUri = AssetBundleHelper.EscapeUrl(uri);
			using (WWW www = WWW.LoadFromCacheOrDownload(assetBundleUri, version))
			{
				// Records the escaped URL, not the raw uri that the events carry.
				LastWwwRequestTracker.LastWwwRequestUrl = assetBundleUri;
				
				// The loop yields before its first check, so at least one progress event is raised
				// before it ends on completion or error.
				do
				{
					yield return null;
					DownloadProgress(this, new AssetBundleDownloadProgressEventArgs(uri, (long)(www.progress * totalFileSizeBytes), totalFileSizeBytes));
				}
				while(www.isDone == false && string.IsNullOrEmpty(www.error));
					
				bool hasError = string.IsNullOrEmpty(www.error) == false;
					
				DownloadProgress(this, new AssetBundleDownloadProgressEventArgs(uri, (long)(www.progress * totalFileSizeBytes), totalFileSizeBytes));
					
				if (hasError)
				{
					Debug.Log( string.Format("Error downloading {0}: {1}", uri, www.error) );
					DownloadError(this, new AssetBundleDownloadErrorEventArgs(uri, www.error));
					// We need to call break here so that we never DOWNLOAD_COMPLETE if we have an error
					// the message pump will prevent that, but this also stops the rest of this coroutine from executing
					// when we want to unload the bundle being worked on on error, right here.
					yield break;
				}
				else
				{
					DownloadComplete(this, new AssetBundleDownloadCompleteEventArgs(uri, totalFileSizeBytes, null));
				}
			}
			
			// Reached only on success, after the using block has disposed the request.
			CachingComplete(this, new CachingCompleteEventArgs(uri, totalFileSizeBytes));
		}
	}
}
