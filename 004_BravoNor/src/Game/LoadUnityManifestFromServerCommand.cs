/*
 * Manifest load command using the injected general URI creator and the default failure behavior of
 * dispatching the error signal.
 */
using strange.extensions.injector.api;
using BravoNor.Common;

namespace BravoNor.Game
{
	public class LoadUnityManifestFromServerCommand : LoadUnityManifestCommand
	{
		public override AssetBundleUriCreatorInterface UriCreator
		{
			get { return ServerUriCreator; }
		}

		[Inject]
		public AssetBundleUriCreatorInterface ServerUriCreator { private get; set; }
	}
}
