/*
 * Answers asset path queries from a loaded AssetPathsManifest: which bundle holds a path, the name
 * to load it by, and whether it is bundled at all. SetAssetPathsManifest must run first; before
 * that each query logs an error.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;

namespace BravoNor.Common
{
	public class AssetBundlePathProvider : AssetPathProviderInterface
	{
		private Dictionary<string, BundleInfo> BundleNamesByAssetPath;

		[Inject]
		public ChannelLogger Logger { private get; set; }

		public void SetAssetPathsManifest(AssetPathsManifest manifest) {
			BundleNamesByAssetPath = manifest.Manifest;
		}

		[Profiled]
		public String AssetPathToBundleName(String assetPath) {
			if (BundleNamesByAssetPath == null) {
				Logger.LogError("RESOURCE_LOADING", $"Called AssetPathToBundleName before AssetPathsManifest loaded for {assetPath}");
				return "ERROR: CALLED BEFORE MANIFEST LOADED";
			}
			string bundleName = string.Empty;
			BundleInfo bundleInfo;
			if (BundleNamesByAssetPath.TryGetValue(assetPath, out bundleInfo)) {
				bundleName = bundleInfo.Bn;
			}
			return bundleName;
		}

		[Profiled]
		public string AssetPathToUsableAssetName(string assetPath) {
			if (BundleNamesByAssetPath == null) {
				Logger.LogError("RESOURCE_LOADING", $"Called AssetPathToUsableAssetName before AssetPathsManifest loaded for {assetPath}");
				return "ERROR: CALLED BEFORE MANIFEST LOADED";
			}
			string realAssetName = string.Empty;
			BundleInfo bundleInfo;
			if (BundleNamesByAssetPath.TryGetValue(assetPath, out bundleInfo)) {
				realAssetName = $"{assetPath}{bundleInfo.Ex}";
			}
			return realAssetName;
		}

		[Profiled]
		public bool IsAssetBundled(string assetPathNoExtension) {
			if (BundleNamesByAssetPath == null) {
				Logger.LogError("RESOURCE_LOADING", $"Called IsAssetBundled before AssetPathsManifest loaded for {assetPathNoExtension}");
				return false;
			}
			return BundleNamesByAssetPath.ContainsKey(assetPathNoExtension);
		}
	}
}
