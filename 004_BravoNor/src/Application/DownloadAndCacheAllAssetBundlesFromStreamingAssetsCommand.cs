using UnityEngine;
using BravoNor.Common;
using BravoNor.ContentDelivery;
using BravoNor.CopernicusEvents;

namespace BravoNor.Application
{
    /// <summary>
    /// This command is used to detect the prepackaged AssetBundles living in StreamingAssets, and load them into the
    /// existing (real) cache. It does this on application launch when the manifest version is newer than the last one pulled.
    /// </summary>
    public class DownloadAndCacheAllAssetBundlesFromStreamingAssetsCommand : DownloadAndCacheAllAssetBundlesCommand
    {
        /// <summary>
        /// PlayerPrefs key that stores the manifest version already unpacked from StreamingAssets.
        /// </summary>
        protected const string LAST_VERSION_PULLED_FROM_STREAMINGASSETS = "LastStreamingAssetsVersionPulled";

        [Inject] public StreamingAssetsUriCreator StreamingAssetsUriCreator { private get; set; }
        override public AssetBundleUriCreatorInterface UriCreator { get { return StreamingAssetsUriCreator; } set {} }
        [Inject] public ManifestUpdater ManifestUpdater { protected get; set; }
        public override bool LoadingFromStreamingAssets { get { return true; } }

        protected override void OnExecute()
        {
            int? currentVersion = ManifestUpdater.GetCurrentManifestVersion();
            // The default is -1, so on a first launch any real version is unpacked.
            int lastPulledVersion = PlayerPrefs.GetInt(LAST_VERSION_PULLED_FROM_STREAMINGASSETS, -1);

            //Don't run if we've already run for this version
            if (currentVersion != null && (lastPulledVersion >= currentVersion))
            {
                // Returning here skips Retain, so the command finishes at once.
                return;
            }

            base.OnExecute();
        }

        protected override void CheckAndStart()
        {
            StartPrecacher();
        }

        protected override void OnAssetBundlesDownloadSuccess()
        {
            int? currentVersion = ManifestUpdater.GetCurrentManifestVersion();
            if (currentVersion == null)
            {
                Debug.LogError( "Somehow, we are missing a current manifest_version." );
                return;
            }
            // The version is saved only after success, so a failed unpack runs again on the next
            // launch.
            PlayerPrefs.SetInt( LAST_VERSION_PULLED_FROM_STREAMINGASSETS, currentVersion.Value );
            PlayerPrefs.Save();
        }
    }
}
