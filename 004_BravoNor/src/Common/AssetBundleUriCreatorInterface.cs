namespace BravoNor.Common
{
	/// <summary>
	/// Where an asset bundle is downloaded from.
	/// </summary>
	public interface AssetBundleUriCreatorInterface
	{
		string CreateUriFromAssetBundleName(string assetBundleName);
	}
}
