/*
 * Builds a bundle URI from a fixed HTTP prefix, the current platform's bundle folder and the
 * bundle name. Each call creates a new platform provider.
 */
namespace BravoNor.Common
{
	public class CustomAssetBundleUriProvider : AssetBundleUriCreatorInterface
	{
		private const string URI_PREFIX = "http://203.0.113.10:8080/assetbundles/";

		public string CreateUriFromAssetBundleName(string assetBundleName)
		{
			string assetBundlePath = URI_PREFIX + PlatformProviderFactory.CreatePlatformProvider()
														 .GetPlatformAssetBundleFolder() + "/" + assetBundleName;
			return assetBundlePath;
		}
	}
}
