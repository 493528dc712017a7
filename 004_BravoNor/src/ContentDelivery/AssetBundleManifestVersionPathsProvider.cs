/*
 * Builds the local path of the manifest version file: a LocalData folder under Unity's
 * persistentDataPath, with manifest_version as the file name, joined by Path.Combine.
 */
using System.IO;
using UnityEngine;

namespace BravoNor.ContentDelivery
{
    public static class AssetBundleManifestVersionPathsProvider
    {
        public const string MANIFEST_VERSION_FILE = "manifest_version";

        public static string GetManifestVersionFolder()
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, "LocalData");
        }

        public static string GetManifestVersionPath()
        {
            return Path.Combine(GetManifestVersionFolder(), MANIFEST_VERSION_FILE);
        }
    }
}
