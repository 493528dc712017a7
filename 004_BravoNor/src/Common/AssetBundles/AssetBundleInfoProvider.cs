namespace BravoNor.Common.AssetBundles
{
    /// <summary>
    /// The version of the asset bundles loaded now.
    /// </summary>
    public interface AssetBundleInfoProvider
    {
        string GetLoadedVersion();
    }
}
