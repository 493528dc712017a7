/*
 * Lists every bundle named in a Unity AssetBundleManifest, together with its content hash.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BravoNor.Common
{
	public class ManifestAssetBundleInfosProvider : AssetBundleInfosProviderInterface
	{
		private readonly AssetBundleManifest Manifest;

		public ManifestAssetBundleInfosProvider(AssetBundleManifest manifest)
		{
			Manifest = manifest;
		}

		public IEnumerable<AssetBundleInfo> GetAssetBundleInfos()
		{
			// The bundle names are read when this method runs. Select is deferred, though, so each
			// hash is looked up only as the result is enumerated, and again on every enumeration.
			return Manifest.GetAllAssetBundles().Select(bundlePath => new AssetBundleInfo(bundlePath, GetAssetBundleHash(bundlePath)));
		}

		private Hash128 GetAssetBundleHash(string assetBundlePath)
		{
			return Manifest.GetAssetBundleHash(assetBundlePath);
		}
	}
}
