/*
 * Manifest load command that takes its URI from the injected streaming-assets creator. On failure
 * it throws an exception carrying the URI, error code and message instead of dispatching the error
 * signal.
 */
using strange.extensions.injector.api;
using BravoNor.Common;

namespace BravoNor.Game
{
	public class ExceptionThrowingLoadUnityManifestFromStreamingAssetsCommand : LoadUnityManifestCommand
	{
		public override AssetBundleUriCreatorInterface UriCreator
		{
			get { return StreamingAssetsUriCreator; }
		}

		[Inject]
		public StreamingAssetsUriCreator StreamingAssetsUriCreator { private get; set; }

		protected override void PerformFailureBehavior( AssetBundleDownloadErrorEventArgs allegedArgs )
		{
			string message = string.Format( "Loading Unity manifest from bootstrap failed. This build is unusable. {0}, {1}, {2}",
				allegedArgs.Uri, allegedArgs.ErrorCode, allegedArgs.ErrorMessage );
			throw new System.Exception( message );
		}
	}
}
