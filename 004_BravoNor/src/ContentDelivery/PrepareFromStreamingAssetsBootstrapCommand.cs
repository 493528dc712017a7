/*
 * Bootstraps asset bundles from streaming assets instead of a server. ManifestUpdater runs against
 * StreamingAssetsUriCreator. If it reports the version already stored, the command finishes and
 * the bundles cached on disk are used. Otherwise the command loads the asset paths manifest for
 * the new version, loads the Unity manifest into AssetBundleHeap and precaches the bundles,
 * writing the new version only after every bundle succeeds. The command stays retained across
 * these callbacks, and any failure throws.
 */
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.Application;
using BravoNor.Engine;
using BravoNor.Game;
using System;
using UnityEngine;

namespace BravoNor.ContentDelivery
{
    public class PrepareFromStreamingAssetsBootstrapCommand : TimedCommand
    {
        /// <summary>
        /// Created only after the Unity manifest has loaded; its events drive the final steps.
        /// </summary>
        AssetBundlesPrecacher BundlesPrecacher;

        /// <summary>
        /// Stored version read before the update starts, or null if it is unreadable; compared with
        /// the version the updater reports.
        /// </summary>
        int? ExistingVersion;
        /// <summary>
        /// Version reported by the updater; written to ManifestVersion only after every bundle
        /// downloads successfully.
        /// </summary>
        int NewVersion;

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public StreamingAssetsUriCreator StreamingAssetsUriCreator { private get; set; }

        [Inject]
        public ManifestUpdater ManifestUpdater { private get; set; }

        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }

        [Inject]
        public AssetPathsManifestLoader AssetPathsManifestLoader { private get; set; }

        [Inject]
        public UnityManifestLoader UnityManifestLoader { private get; set; }

        [Inject]
        public AssetPathProviderInterface AssetPathProvider { private get; set; }

        [Inject]
        public AssetBundleHeap AssetBundleHeap { private get; set; }

        [Inject]
        public AsyncScheduler AsyncScheduler { private get; set; }

        [Inject]
        public AssetBundleCacheInterface AssetBundleCache { private get; set; }

        [Inject]
        public ILastWwwRequestTracker LastWwwRequestTracker { private get; set; }
        
        [Inject]
        public FatalOutOfDiskErrorSignal FatalOutOfDiskErrorSignal { private get; set; }

        /// <summary>
        /// Runs the base failure handling and then throws, so every failure path ends in an
        /// exception raised from whichever callback called Fail.
        /// </summary>
        override public void Fail()
        {
            base.Fail();
            throw new Exception("Prep-from-bootstrap failed. This build is unusable.");
        }

        protected override void OnExecute()
        {
            ExistingVersion = ManifestUpdater.GetCurrentManifestVersion();

            // Retain keeps the command from finishing when OnExecute returns; the callbacks below
            // end it with Release or Fail.
            Retain();

            // Subscribed before UpdateManifest so that the completion is received even if it is
            // raised during the call.
            ManifestUpdater.CompleteSignal.AddListener(OnManifestUpdateComplete);
            ManifestUpdater.UpdateManifest(StreamingAssetsUriCreator);
        }

        private void OnManifestUpdateComplete(int? newVersion, AssetBundleDownloadErrorEventArgs args)
        {
           ManifestUpdater.CompleteSignal.RemoveListener(OnManifestUpdateComplete);

            if (!newVersion.HasValue)
            {
                Logger.LogError(
                    "RESOURCE_LOADING",
                    string.Format("ManifestUpdateError: from {0} - {1}, {2}", args.Uri, args.ErrorCode, args.ErrorMessage)
                );
                Fail();
                return;
            }
            NewVersion = newVersion.Value;
            // A null stored version counts as 0 here. Example: stored 7 with streaming 5 makes the
            // updater report 7, which matches, so the cached bundles are used. Stored 5 with
            // streaming 6 reports 6, and the command continues.
            if (NewVersion == ExistingVersion.GetValueOrDefault())
            {
                Logger.LogDebug("RESOURCE_LOADING", "Cached manifest is newer than the one in streaming assets");
                Release(); // we can use the bundles cached to disk
                return;
            }

            Logger.LogDebug("RESOURCE_LOADING", "Version updated successfully");
            // A null paths manifest is treated as fatal.
            AssetPathsManifest assetPathsManifest = AssetPathsManifestLoader.LoadManifest(NewVersion);
            if (assetPathsManifest == null)
            {
                Logger.LogError("RESOURCE_LOADING", "AssetPathsManifest failed");
                Fail();
                return;
            }

            AssetPathProvider.SetAssetPathsManifest(assetPathsManifest);

            Logger.LogDebug("RESOURCE_LOADING", string.Format("AssetPathsManifest loaded successfully; loading unity manifest with version {0}", NewVersion));

            // The updater's signal carries only a version, so the Unity manifest is loaded again
            // here to obtain the AssetBundleManifest object itself.
            UnityManifestLoader.CompleteSignal.AddListener(OnUnityManifestLoadComplete);
            UnityManifestLoader.DownloadManifest(StreamingAssetsUriCreator, NewVersion);
        }

        private void OnUnityManifestLoadComplete(AssetBundleManifest unityManifest, AssetBundleDownloadErrorEventArgs args) {
            UnityManifestLoader.CompleteSignal.RemoveListener(OnUnityManifestLoadComplete);

            if (unityManifest == null)
            {
                Logger.LogError(
                    "RESOURCE_LOADING",
                    string.Format("UnityManifestError: from {0} - {1}, {2}", args.Uri, args.ErrorCode, args.ErrorMessage)
                );
                Fail();
                return;
            }

            Logger.LogDebug("RESOURCE_LOADING", "UnityManifest downloaded successfully");

            // Stored on the shared heap for later bundle loads; BootstrapBundleInfosProvider is
            // built from that same manifest.
            AssetBundleHeap.Manifest = unityManifest;

            var infoProvider = new BootstrapBundleInfosProvider(AssetBundleHeap.Manifest);
            var downloadQueue = new DownloadQueue(4);
            var downloadFactory = new DownloadOperationFactory(AsyncScheduler, LastWwwRequestTracker);
            BundlesPrecacher = new AssetBundlesPrecacher(
                AsyncScheduler, downloadFactory, infoProvider, StreamingAssetsUriCreator, AssetBundleCache, downloadQueue);


            // Handlers are attached before the queue is prepared and precaching starts, so no
            // event raised by those calls is missed.
            BundlesPrecacher.DownloadError += OnAssetBundleDownloadError;
            BundlesPrecacher.AllDownloadsComplete += OnAssetBundlesDownloadComplete;
            BundlesPrecacher.PrepareAssetBundlesDownloadQueue();
            BundlesPrecacher.StartPrecachingNeededAssetBundles();
        }

        private void OnAssetBundleDownloadError(object sender, AssetBundleDownloadErrorEventArgs e)
        {
            Logger.LogError(
                "RESOURCE_LOADING",
                string.Format("BundlesDownloadError: from {0} - {1}, {2}", e.Uri, e.ErrorCode, e.ErrorMessage)
            );
            AssetBundleErrorType error = e.GetErrorTypeFromMessage();
            // Out-of-disk errors also raise the fatal signal before failing; all other errors just
            // fail.
            if (error == AssetBundleErrorType.DiskError)
            {
                FatalOutOfDiskErrorSignal.Dispatch();
            }
            Fail();
        }

        private void OnAssetBundlesDownloadComplete(object sender, DownloadsFinishedEventArgs e)
        {
            // Index {1} is the success count and {0} the failure count, so 40 succeeded and 3
            // failed logs w:40 l:3.
            Logger.LogWarning("RESOURCE_LOADING",
                string.Format("Bundles finished: w:{1} l:{0}", e.DownloadStatistics.FailedDownloadCount, e.DownloadStatistics.SuccessfulDownloadCount));
            // If any bundle failed, the version is not written and the command is not released
            // here, so the next launch still reads the old stored version.
            if (e.DownloadStatistics.FailedDownloadCount == 0)
            {
                ManifestVersion.Write(NewVersion.ToString());
                Release();
            }
        }
    }
}
