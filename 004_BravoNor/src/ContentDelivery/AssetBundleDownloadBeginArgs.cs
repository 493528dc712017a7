using BravoNor.Common.AssetBundles;

namespace BravoNor.ContentDelivery
{
    /// <summary>
    /// What AssetBundleDownloadBeginSignal carries: where the bundles come from and the precacher
    /// that fetches them.
    /// </summary>
    public class AssetBundleDownloadBeginArgs
    {
        public bool LoadingFromStreamingAssets { get; set; }

        public AssetBundlesPrecacher Precacher { get; set; }
    }
}
