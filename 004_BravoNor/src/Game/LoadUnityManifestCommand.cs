/*
 * Abstract command that loads the asset bundle manifest for the version read from ManifestVersion
 * and stores it on AssetBundleHeap. Subclasses choose the URI creator and may replace the default
 * failure handling, which dispatches ErrorSignal. Loading goes through LoadManifest, so only a
 * cached manifest can succeed.
 */
using strange.extensions.injector.api;
using UnityEngine;
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.ContentDelivery;
using BravoNor.Utilities;

namespace BravoNor.Game
{
	public abstract class LoadUnityManifestCommand : TimedCommand
	{
		public abstract AssetBundleUriCreatorInterface UriCreator { get; }

		#region Injected Services
		[Inject]
		public UnityManifestLoader UnityManifestLoader { private get; set; }

		[Inject]
		public ManifestVersion ManifestVersion { private get; set; }

		[Inject]
		public AssetBundleHeap AssetBundleHeap { private get; set; }

		[Inject]
		public ManifestDownloadErrorSignal ErrorSignal { private get; set; }
		#endregion // Injected Services

		protected virtual void PerformFailureBehavior( AssetBundleDownloadErrorEventArgs allegedArgs )
		{
			ErrorSignal.Dispatch( allegedArgs );
		}

		protected override void OnExecute()
		{
			int version = ManifestVersion.Read();

			// Retain keeps the command alive until Release in the completion handler; if Read
			// throws on a missing or unparsable file, that happens before Retain.
			Retain();

			UnityManifestLoader.CompleteSignal.AddListener( OnManifestLoadComplete );
			UnityManifestLoader.LoadManifest( UriCreator, version );
		}

		private void OnManifestLoadComplete( AssetBundleManifest manifest, AssetBundleDownloadErrorEventArgs args )
		{
			// CompleteSignal lives on the shared loader, so the listener is removed first to avoid
			// handling later completions.
			UnityManifestLoader.CompleteSignal.RemoveListener( OnManifestLoadComplete );

			if( manifest == null )
			{
				PerformFailureBehavior( args );
			}
			else
			{
				AssetBundleHeap.Manifest = manifest;
			}

			Release();
		}
	}
}
