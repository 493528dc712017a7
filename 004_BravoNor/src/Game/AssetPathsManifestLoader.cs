/*
 * Loads the asset paths manifest for a given version through its data service base class.
 * LoadManifest stores the version before calling GetData because GetRelativePath builds the cache
 * path from it.
 */
using BravoNor.Application;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class AssetPathsManifestLoader : BinaryJsonFallBackDataService<AssetPathsManifest>
    {
        [Inject]
        public FilePaths FilePaths { private get; set; }

        private int Version;

        protected override string GetRelativePath()
        {
            return FilePaths.GetAssetBundlePathsManifestLocalCachePath(Version);
        }

        public virtual AssetPathsManifest LoadManifest(int manifestVersion)
        {
            Version = manifestVersion;
            return GetData(string.Empty);
        }
    }
}
