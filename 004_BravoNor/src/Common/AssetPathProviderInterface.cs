namespace BravoNor.Common
{
	/// <summary>
	/// Tells, from the asset paths manifest, which bundle holds an asset and under what name.
	/// </summary>
	public interface AssetPathProviderInterface
	{
		void SetAssetPathsManifest(AssetPathsManifest manifest);

		string AssetPathToBundleName(string assetPath);

		string AssetPathToUsableAssetName(string assetPath);

		bool IsAssetBundled(string assetPathNoExtension);
	}
}
