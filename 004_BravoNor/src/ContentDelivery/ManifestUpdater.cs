/*
 * Decides whether a newer asset bundle manifest must be fetched and, if so, fetches and caches it,
 * reporting the outcome through CompleteSignal. UpdateManifest downloads the manifest_version
 * file. OnVersionReceived compares that version with the stored one and either finishes at once,
 * or downloads AssetPathsManifest, writes it to a versioned path on disk and hands over to
 * UnityManifestLoader. Success dispatches a version with null error arguments, and failure
 * dispatches null with the error. All work after UpdateManifest happens in HTTP callbacks, so
 * listeners must be attached first.
 */
using BravoNor.Common;
using BravoNor.Utilities;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Multiplayer.Networking;
using BravoNor.Game;
using strange.extensions.signal.impl;
using System;
using System.IO;

namespace BravoNor.ContentDelivery {

    public class ManifestUpdater
    {
        /// <summary>
        /// Server version text, kept between callbacks so that the final dispatch can report it
        /// once the Unity manifest arrives.
        /// </summary>
        private string ReceivedVersionText;

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public FileSystem FileSystem { private get; set; }

        [Inject]
        public HttpFactory HttpFactory { private get; set; }

        [Inject]
        public UnityManifestLoader UnityManifestLoader { private get; set; }

        [Inject]
        public AssetBundleCacheInterface CachingInterface { private get; set; }

        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }

        [Inject]
        public FilePaths FilePaths { private get; set; }

        /// <summary>
        /// Receives (version, null) on success or (null, error) on failure.
        /// </summary>
        public Signal<int?, AssetBundleDownloadErrorEventArgs> CompleteSignal = new Signal<int?, AssetBundleDownloadErrorEventArgs>();

        /// <summary>
        /// Any exception from reading the stored version becomes null, which callers treat as
        /// having no local manifest.
        /// </summary>
        public int? GetCurrentManifestVersion() {
            try {
                return ManifestVersion.Read();
            } catch (System.Exception) {
                return null;
            }
        }

        /// <summary>
        /// True only when a stored version is readable, the cache is ready, the Unity manifest URI
        /// is cached at that version, and the asset paths manifest file for that version exists on
        /// disk. Any missing piece forces a fresh download.
        /// </summary>
        public bool SomeManifestExistsLocally(AssetBundleUriCreatorInterface uriCreator) {
            int? currentManifestVersion = GetCurrentManifestVersion();

            if (!currentManifestVersion.HasValue) {
                return false;
            }

            string unityManifestUri = UnityManifestLoader.ComposeUri(uriCreator);

            int existingAppVersion = currentManifestVersion.Value;

            if (!CachingInterface.IsCachingReady ||
                !CachingInterface.IsVersionCached(unityManifestUri, existingAppVersion)) {
                return false;
            }
            string assetBundlePathsManifestLocalCachePath = FilePaths.GetAssetBundlePathsManifestLocalCachePath(existingAppVersion);
            return FileSystem.FileExists(assetBundlePathsManifestLocalCachePath);
        }

        public void UpdateManifest (AssetBundleUriCreatorInterface uriCreator) {
        
            string assetBundleVersionFolder = AssetBundleManifestVersionPathsProvider.GetManifestVersionFolder();
            if (!FileSystem.DirectoryExists(assetBundleVersionFolder)) {
                FileSystem.CreateDirectory(assetBundleVersionFolder);
            }

            string versionFileUri = uriCreator.CreateUriFromAssetBundleName("manifest_version");
            IHttp http = HttpFactory.CreateUsingOnlyUnity();
            // Returns immediately; the flow continues in this callback once the HTTP response
            // arrives.
            http.Get(versionFileUri, (int responseCode, string text) => {
                OnVersionReceived(versionFileUri, responseCode, text, uriCreator);
            });
        }

        private void OnVersionReceived (string versionUri, int versionResponseCode, string versionText, AssetBundleUriCreatorInterface uriCreator) {
            if (!RequestSucceeded(versionResponseCode)) {
                string errorMessage = string.Format("Manifest version file failed to download from {0} with error: {1} - {2}", versionUri, versionResponseCode, versionText);
                Logger.LogWarning("RESOURCE_LOADING", errorMessage);
                Fail(versionUri, versionText, versionResponseCode);
                return;
            }

            int? currentManifestVersion = GetCurrentManifestVersion();
            int receivedVersion = ManifestVersion.Parse(versionText);

            // The order of the two checks matters: .Value is read only after
            // SomeManifestExistsLocally has confirmed a stored version exists. Example: stored 12
            // with server 11 or 12 reuses 12 and downloads nothing; stored 12 with server 13 goes
            // on to download.
            if (SomeManifestExistsLocally(uriCreator) && (currentManifestVersion.Value >= receivedVersion)) {
                CompleteSignal.Dispatch(currentManifestVersion, null);
                return;
            }

            ReceivedVersionText = versionText;

            string assetPathsManifestUri = uriCreator.CreateUriFromAssetBundleName("AssetPathsManifest");
            IHttp http = HttpFactory.CreateUsingOnlyUnity();
            http.Get(assetPathsManifestUri, (int responseCode, string text) => {
                OnAssetPathsManifestReceived(receivedVersion, assetPathsManifestUri, responseCode, text, uriCreator);
            });
        }

        private void OnAssetPathsManifestReceived (int version, string uri, int responseCode, string text, AssetBundleUriCreatorInterface uriCreator) {
            if (!RequestSucceeded(responseCode)) {
                string errorMessage = string.Format("AssetPathsManifest failed to download from {0} with error: {1} - {2}", uri, responseCode, text);
                Logger.LogWarning("NET", errorMessage);
                Fail(uri, text, responseCode);
                return;
            }

            // Written under a folder keyed by the new version, which is the same path that
            // SomeManifestExistsLocally checks on later runs.
            string manifestFolder = FilePaths.GetAssetBundlePathsManifestLocalCacheFolder(version);
            string manifestPath = FilePaths.GetAssetBundlePathsManifestLocalCachePath(version);
            try {
                FileSystem.CreateDirectory(manifestFolder);
                FileSystem.WriteAllTextToFile(manifestPath, text);
            } catch (Exception e) {
                Logger.LogError(
                    "RESOURCE_LOADING",
                    "Couldn't cache asset paths manifest version " + version + " to disk at path " + manifestPath + ", exception: " + e.Message
                );
                Fail(uri, e.Message);
                return;
            }

            // Subscribing before DownloadManifest means a completion raised during that call is
            // still received. The handler unsubscribes itself, so each download is handled once.
            UnityManifestLoader.CompleteSignal.AddListener(OnUnityManifestComplete);
            UnityManifestLoader.DownloadManifest(uriCreator, version);
        }

        private void OnUnityManifestComplete(UnityEngine.AssetBundleManifest manifest, AssetBundleDownloadErrorEventArgs args) {
            UnityManifestLoader.CompleteSignal.RemoveListener(OnUnityManifestComplete);

            if (manifest == null) {
                Fail(args.Uri, args.ErrorMessage, args.ErrorCode);
            } else {
                // Reports the version received from the server, not the one previously stored;
                // nothing in this class writes it to ManifestVersion.
                CompleteSignal.Dispatch(int.Parse(ReceivedVersionText), null);
            }
        }

        /// <summary>
        /// The error code defaults to 0 for failures that are not HTTP responses.
        /// </summary>
        private void Fail(string uri, string errorMessage, int errorCode = 0) {
            CompleteSignal.Dispatch(null, new AssetBundleDownloadErrorEventArgs(uri, errorMessage, errorCode));
        }

        /// <summary>
        /// Only 2xx codes count as success: 200 and 204 pass, while 304, 404 and 0 fail.
        /// </summary>
        private static bool RequestSucceeded(int responseCode) {
            return 200 <= responseCode && responseCode < 300;
        }
    }
}
