using System;
using BravoNor.Multiplayer.Config;

namespace BravoNor.Common.AssetBundles
{
    public class UnityAssetBundleInfoProvider : AssetBundleInfoProvider
    {
        /// <summary>
        /// Returns the version string of the asset set that is currently loaded.
        /// </summary>
        public string GetLoadedVersion()
        {
            return Game.CurrentAssetVersion.Version;
        }
    }
}
