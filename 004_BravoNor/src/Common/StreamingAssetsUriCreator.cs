using System;
using UnityEngine;

namespace BravoNor.Common
{
    public class StreamingAssetsUriCreator : AssetBundleUriCreatorInterface
    {
        /// <summary>
        /// Builds a file URI for a bundle under the StreamingAssets "AssetBundles" folder.
        /// </summary>
        public string CreateUriFromAssetBundleName(string assetBundleName)
        {
            var assetBundlePath = UnityEngine.Application.streamingAssetsPath + "/AssetBundles/" +
                                  assetBundleName;
				
            if(!assetBundlePath.Contains("file://"))
            {
                assetBundlePath = "file://" + assetBundlePath;
            }

            return assetBundlePath;
        }
    }
}
