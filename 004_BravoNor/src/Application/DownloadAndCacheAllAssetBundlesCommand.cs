/*
 * Refreshes the asset bundle cache against the manifest that AssetBundleHeap currently holds.
 * OnExecute soft-unloads the loaded bundles, keeps the screen awake and retains the command. It
 * then builds a precacher over a size-limited DownloadQueue, hooks the precacher's error and
 * completion events, prepares the queue and sends the begin signal. After that, the subclass's
 * CheckAndStart calls StartPrecacher when it is ready. On completion the sleep timeout is restored
 * and the command either fails or reports success and releases. LoadingFromStreamingAssets sets
 * how strictly errors count.
 */
using BravoNor.Application;
using UnityEngine;
using BravoNor.ContentDelivery;
using BravoNor.Common;
using BravoNor.Common.AssetBundles;
using BravoNor.CopernicusEvents;

namespace BravoNor.Application
{
    public abstract class DownloadAndCacheAllAssetBundlesCommand : TimedCommand
    {
        [Inject] public AssetBundleHeap AssetBundleHeap { private get; set; }
        [Inject] public AssetBundleCacheInterface AssetBundleCache { private get; set; }
        [Inject] public AssetBundleDownloadManagerConfigurationProviderInterface DownloadConfiguration { private get; set; }
        [Inject] public AsyncScheduler AsyncScheduler { private get; set; }

        [Inject] public AssetBundleDownloadBeginSignal AssetBundleDownloadBeginSignal { private get; set; }
        [Inject] public AssetBundleDownloadFailedSignal AssetBundleDownloadFailedSignal { private get; set; }
        [Inject] public AllAssetBundleDownloadsFinishedSignal AllAssetBundleDownloadsFinishedSignal { private get; set; }
        [Inject] public  ILastWwwRequestTracker LastWwwRequestTracker { private get; set; }
        /// <summary>
        /// Says where bundles come from. It is read once, when the precacher is built, so it must
        /// be usable before OnExecute runs.
        /// </summary>
        public abstract AssetBundleUriCreatorInterface UriCreator { get; set; }
        /// <summary>
        /// True makes error handling lenient: only disk errors are dispatched or fail the command,
        /// and no finished signal is sent.
        /// </summary>
        public abstract bool LoadingFromStreamingAssets { get; }
        /// <summary>
        /// Null until OnExecute builds it, so CheckAndStart implementations may read it, for
        /// example its TotalDownloadCount.
        /// </summary>
        protected AssetBundlesPrecacher BundlesPrecacher;
        protected int DefaultSleepTimeout;

        /// <summary>
        /// Reset to None by StartPrecacher and overwritten by each reported error, so completion
        /// judges only the most recent one.
        /// </summary>
        private AssetBundleErrorType ErrorType;

        protected override void OnExecute()
        {
            AssetBundleHeap.SoftUnloadAllLoadedBundles();
            // Saves the current timeout and keeps the device awake during downloads. The
            // completion handler restores it on both success and failure.
            DefaultSleepTimeout = Screen.sleepTimeout;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Keeps the command alive after OnExecute returns. It ends only when the completion
            // handler calls Release or Fail.
            Retain();

            PrepareAssetBundlesDownloadProcess();
            CheckAndStart();
        }

        protected abstract void CheckAndStart();

        protected virtual void OnAssetBundlesDownloadSuccess()
        {
        }

        private void PrepareAssetBundlesDownloadProcess()
        {
            // Everything else depends on some manifest knowledge (server or cached).
            AssetBundleManifest actualManifest = AssetBundleHeap.Manifest;

            // The precacher needs to know about what bundles should be in the cache after process. We provide a class for this.
            AssetBundleInfosProviderInterface assetBundleInfosProvider = new ManifestAssetBundleInfosProvider(actualManifest);

            // The precacher works with a queue of asset bundles to download.
            int maximumConcurrentDownloads = DownloadConfiguration.GetMaximumSimultaneousDownloads();
            DownloadQueue queue = new DownloadQueue(maximumConcurrentDownloads);

            var downloadOperationFactory = new DownloadOperationFactory(AsyncScheduler,  LastWwwRequestTracker);
            
            // Instantiate a precacher, give it the info about where to get the manifest from, the current cache (assumes one is available), and the queue.
            BundlesPrecacher = new AssetBundlesPrecacher(AsyncScheduler,
                                                         downloadOperationFactory,
                                                         assetBundleInfosProvider,
                                                         UriCreator,
                                                         AssetBundleCache,
                                                         queue);
            
            AssetBundleDownloadBeginArgs assetBundlesDownloadBeginArgs = new AssetBundleDownloadBeginArgs()
            {
                LoadingFromStreamingAssets = LoadingFromStreamingAssets,
                Precacher = BundlesPrecacher
            };

            // Handlers are attached before the queue is prepared or any download starts, so no
            // event is missed.
            BundlesPrecacher.DownloadError += OnAssetBundleDownloadError;
            BundlesPrecacher.AllDownloadsComplete += OnAssetBundlesDownloadComplete;

            BundlesPrecacher.PrepareAssetBundlesDownloadQueue();

            AssetBundleDownloadBeginSignal.Dispatch(assetBundlesDownloadBeginArgs);
        }

        /// <summary>
        /// Called from CheckAndStart, either directly or after the server subclass's confirmation
        /// box is tapped.
        /// </summary>
        protected void StartPrecacher()
        {
            ErrorType = AssetBundleErrorType.None;
            BundlesPrecacher.StartPrecachingNeededAssetBundles();
        }

        private void OnAssetBundleDownloadError(object sender, AssetBundleDownloadErrorEventArgs e)
        {
            ErrorType = e.GetErrorTypeFromMessage();
            // From the server, every error is dispatched. From StreamingAssets, only DiskError is,
            // so a non-disk error there stays silent.
            if (!LoadingFromStreamingAssets || ErrorType == AssetBundleErrorType.DiskError)
            {
                AssetBundleDownloadFailedSignal.Dispatch(e);
            }
        }

        private void OnAssetBundlesDownloadComplete(object sender, DownloadsFinishedEventArgs e)
        {
            Screen.sleepTimeout = DefaultSleepTimeout;
            //In case some 403's or 404's still got through for cache downloads, do special stuff.
            if ((!LoadingFromStreamingAssets && (int)ErrorType != 0) || ErrorType == AssetBundleErrorType.DiskError)
            {
                Fail();
            }
            else
            {
                //Only track from the server
                if (!LoadingFromStreamingAssets)
                {
                    AllAssetBundleDownloadsFinishedSignal.Dispatch(e.DownloadStatistics.SuccessfulDownloadCount , 0);
                }

                // The subclass hook runs before Release, while the command is still retained.
                OnAssetBundlesDownloadSuccess();

                //Everything has been loaded into the cache
                Release();
            }
        }

        private string GetReallyBadTentativeAssetBundlePatchVersion()
        {
            AssetBundleManifest manifest = AssetBundleHeap.Manifest;
            int hash = 0;
            foreach(string assetBundle in manifest.GetAllAssetBundles())
            {
                hash ^= manifest.GetAssetBundleHash(assetBundle).GetHashCode();
            }
            
            return hash.ToString("x");
        }
    }
}
