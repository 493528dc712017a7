/*
 * Builds HTTP bundle URIs in the form endpoint/platform-folder/asset-version/bundle-name, with the
 * platform folder in lower case.
 */
using System;

namespace BravoNor.Common
{
	public class GatsHttpAssetBundleUriCreator : AssetBundleUriCreatorInterface
	{
		[Inject] public AssetBundleDownloadManagerConfigurationProviderInterface ConfigurationProvider { private get; set; }

		private Uri PlatformUri;
		
		/// <summary>
		/// This must run before CreateUriFromAssetBundleName, because PlatformUri stays null until
		/// then.
		/// </summary>
		[PostConstruct]
		public void PostConstruct()
		{
			string assetBundleFolder = PlatformProviderFactory.CreatePlatformProvider().GetPlatformAssetBundleFolder().ToLowerInvariant();
			PlatformUri = new Uri( ConfigurationProvider.GetServerEndpointUri() + "/" + assetBundleFolder );
		}
		
		public string CreateUriFromAssetBundleName(string assetBundleName)
		{
			// The asset version is read on every call, so a version set after construction is
			// still used.
			return PlatformUri + "/" + ConfigurationProvider.GetAssetVersion() + "/" + assetBundleName;
		}
	}
}
