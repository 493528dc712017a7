/*
 * Lists the fixed asset bundles needed at bootstrap and pairs each one with its hash from the
 * given AssetBundleManifest. The static constructor fills the shared BundlesList once.
 * GetAssetBundleInfos walks that list in order and builds one AssetBundleInfo per path using the
 * manifest passed to the constructor.
 */
using System.Collections.Generic;
using UnityEngine;
using BravoNor.Common;

namespace BravoNor.ContentDelivery
{
    public class BootstrapBundleInfosProvider : AssetBundleInfosProviderInterface
    {
        private readonly AssetBundleManifest Manifest;
        /// <summary>
        /// Public, static and mutable. A change made here affects every instance and every later
        /// GetAssetBundleInfos call.
        /// </summary>
        public static List<string> BundlesList;

        public BootstrapBundleInfosProvider(AssetBundleManifest manifest)
        {
            Manifest = manifest;
        }
        static BootstrapBundleInfosProvider()
        {
	    List<string> bundles = new List<string>();
            bundles.Add("bootstrap");
            bundles.Add("fonts/cafeteria");
            bundles.Add("loc/de");
            bundles.Add("loc/en");
            bundles.Add("loc/es");
            bundles.Add("loc/fr");
            bundles.Add("loc/it");
            bundles.Add("loc/ja");
            bundles.Add("loc/ko");
            bundles.Add("loc/pt");
            bundles.Add("loc/ru");
            bundles.Add("loc/zh");
	    bundles.Add("loc/cn");
            bundles.Add("loc/general");
            bundles.Add("atlastagged/assetbundl_download_screen");
            bundles.Add("atlastagged/buttons_small");
            bundles.Add("atlastagged/transition_screen");
            bundles.Add("atlastagged/unknown_interstitial");
            bundles.Add("loc/ko_assets");
            bundles.Add("loc/ja_assets");
            bundles.Add("loc/ru_assets");
            bundles.Add("loc/zh_assets");
	    bundles.Add("loc/cn_assets");
	    BundlesList = bundles;
        }

        public IEnumerable<AssetBundleInfo> GetAssetBundleInfos()
        {
            // The capacity is set to the list count, and the result keeps the same order as
            // BundlesList.
            List<AssetBundleInfo> assetBundleInfos = new List<AssetBundleInfo>(BundlesList.Count);
            for (int i = 0, listCount = BundlesList.Count; i < listCount; ++i) 
            {
                string bundlePath = BundlesList[i];
                assetBundleInfos.Add(new AssetBundleInfo(bundlePath, GetAssetBundleHash(bundlePath)));
            }
            return assetBundleInfos;
        }

        private Hash128 GetAssetBundleHash(string assetBundlePath)
        {
            // Hashes come from the manifest given at construction, so it has to describe these
            // bundle names.
            return Manifest.GetAssetBundleHash(assetBundlePath);
        }
    }
}
