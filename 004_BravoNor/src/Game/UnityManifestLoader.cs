/*
 * Loads the platform asset bundle manifest in a scheduled coroutine and reports through
 * CompleteSignal either a manifest with null error details, or null with error details.
 * LoadManifest accepts only a bundle already in Unity's cache for that version, while
 * DownloadManifest may fetch it. Every listener on CompleteSignal receives every completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.signal.impl;
using BravoNor.Utilities;
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Game
{
	public class UnityManifestLoader
	{
		#region Injected Services
		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		[Inject]
		public ILastWwwRequestTracker LastWwwRequestTracker { private get; set; }
		#endregion // Injected Services

		private const string UNITY_ASSET_BUNDLE_MANIFEST_RESERVED_NAME = "AssetBundleManifest";

		public Signal<AssetBundleManifest, AssetBundleDownloadErrorEventArgs> CompleteSignal = new Signal<AssetBundleManifest, AssetBundleDownloadErrorEventArgs>();

		/// <summary>
		/// The lowercased platform asset bundle folder name is the bundle name passed to the URI
		/// creator.
		/// </summary>
		public string ComposeUri( AssetBundleUriCreatorInterface uriCreator )
		{
			string platformBundleFolder = PlatformProviderFactory
				.CreatePlatformProvider()
				.GetPlatformAssetBundleFolder()
				.ToLowerInvariant();
			string uri = uriCreator.CreateUriFromAssetBundleName( platformBundleFolder );

			return uri;
		}

		public void DownloadManifest( AssetBundleUriCreatorInterface uriCreator, int version )
		{
			// Always load the manifest in a coroutine so it won't halt the game on disk access
			AsyncScheduler.ScheduleCoroutine( LoadCachedManifestBundle( uriCreator, true, version ) );
		}

		public void LoadManifest( AssetBundleUriCreatorInterface uriCreator, int version )
		{
			// Always load the manifest in a coroutine so it won't halt the game on disk access
			AsyncScheduler.ScheduleCoroutine( LoadCachedManifestBundle( uriCreator, false, version ) );
		}

		private IEnumerator LoadCachedManifestBundle( AssetBundleUriCreatorInterface uriCreator, bool allowDownload, int version )
		{
			// Waits frame by frame for Unity's cache to be ready, logging a warning on each frame
			// it is not.
			while( !Caching.ready )
			{
				Debug.LogWarning( "Trying to load Unity manifest before the cache is ready!" );
				yield return null;
			}

			string uri = ComposeUri( uriCreator );

			// A cache-only load whose version is missing fails at once with error code 0, and no
			// request is made.
			if( !allowDownload && !Caching.IsVersionCached( uri, version ) )
			{
				CompleteSignal.Dispatch(
					null,
					new AssetBundleDownloadErrorEventArgs(
						uri: uri,
						errorMessage: string.Format(
							"Attempting to load Unity manifest (version {0}) that is not cached.",
							version ),
						errorCode: 0 ) );
				yield break;
			}

			using( WWW www = WWW.LoadFromCacheOrDownload( uri, version ) )
			{
				// Recorded before yielding, so the tracker holds this URI while the request is in
				// flight.
				LastWwwRequestTracker.LastWwwRequestUrl = uri;

				yield return www;

				if( !string.IsNullOrEmpty( www.error ) )
				{
					CompleteSignal.Dispatch(
						null,
						new AssetBundleDownloadErrorEventArgs(
							uri: uri,
							errorMessage: www.error,
							errorCode: 0 ) );
					yield break;
				}

				AssetBundle bundle = www.assetBundle;
				// The manifest is stored in the platform bundle under Unity's reserved asset name;
				// unloading with false frees the bundle but keeps the loaded manifest object.
				AssetBundleManifest manifest = bundle.LoadAsset<AssetBundleManifest>( UNITY_ASSET_BUNDLE_MANIFEST_RESERVED_NAME );
				bundle.Unload( unloadAllLoadedObjects: false );

				CompleteSignal.Dispatch( manifest, null );
			}
		}
	}
}
