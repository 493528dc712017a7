namespace BravoNor.Common
{
	/// <summary>
	/// Settings of the asset-bundle download: the server, the asset version and how many
	/// downloads run at once.
	/// </summary>
	public interface AssetBundleDownloadManagerConfigurationProviderInterface
	{
		int GetMaximumSimultaneousDownloads();

		string GetServerEndpointUri();

		string GetAssetVersion();
	}
}
