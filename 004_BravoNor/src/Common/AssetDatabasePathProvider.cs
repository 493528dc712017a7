using System.Collections.Generic;

namespace BravoNor.Common
{
	/// <summary>
	/// The path provider for simulated bundles: the editor's asset database serves every asset by
	/// its own path, so no asset is read from a bundle. The manifest only gives each asset's file
	/// extension.
	/// </summary>
	public class AssetDatabasePathProvider : AssetPathProviderInterface
	{
		private Dictionary<string, BundleInfo> AssetsByPath = new Dictionary<string, BundleInfo>();

		public void SetAssetPathsManifest(AssetPathsManifest manifest)
		{
			AssetsByPath = manifest.Manifest;
		}

		public string AssetPathToBundleName(string assetPath)
		{
			return string.Empty;
		}

		/// <summary>
		/// The path with the asset's extension, e.g. "Assets/Ship/x" gives "Assets/Ship/x.prefab";
		/// a path the manifest does not name stays as it is.
		/// </summary>
		public string AssetPathToUsableAssetName(string assetPath)
		{
			BundleInfo bundleInfo;
			return AssetsByPath.TryGetValue(assetPath, out bundleInfo) ? assetPath + bundleInfo.Ex : assetPath;
		}

		public bool IsAssetBundled(string assetPathNoExtension)
		{
			return false;
		}
	}
}
