
/*
 * Supplies asset bundle download settings from the injected client. It gives a concurrency limit
 * that falls back to 2, a server endpoint from an environment property, and the asset version from
 * CurrentAssetVersion.
 */
namespace BravoNor.Common
{
	public class GatsAssetBundleDownloadManagerConfigurationProvider : AssetBundleDownloadManagerConfigurationProviderInterface
	{
		private const int DEFAULT_ALLOWED_SIMULTANEOUS_DOWNLOAD_COUNT = 2;
		private const string ASSET_BUNDLES_ENDPOINT_PROPERTY_KEY = "AssetBundlesEndpoint";
		
		[Inject]
		public GatsClientInterface GatsClient{ private get; set; }

		public int GetMaximumSimultaneousDownloads()
		{
			var result = GatsClient.GetIntegerProperty(GetMaximumSimultaneousDownloadsKeyForRunningDevice(), DEFAULT_ALLOWED_SIMULTANEOUS_DOWNLOAD_COUNT);
			return result;
		}

		public string GetServerEndpointUri()
		{
			// Yields null when the property is absent, and callers that join it into a URL then
			// get a path with no host.
			var result = GatsClient.GetEnvironmentStringProperty(ASSET_BUNDLES_ENDPOINT_PROPERTY_KEY, null);
			return result;
		}
		
		public string GetAssetVersion()
		{
			return Game.CurrentAssetVersion.Version;
		}
		
		private string GetMaximumSimultaneousDownloadsKeyForRunningDevice()
		{
			// The same key is returned whatever the device.
			return "MaxConcurrentDownloads_Standard";
		}
	}
}
