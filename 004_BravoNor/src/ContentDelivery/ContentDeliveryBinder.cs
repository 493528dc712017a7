/*
 * Registers the content-delivery services and download signals with the StrangeIoC injector, and
 * wires the download signals to command sequences. Almost every binding is a cross-context
 * singleton, so every context that injects one of these types shares the same instance. Starting
 * the process runs the setup commands and then the manifest commands. The last manifest command
 * dispatches ManifestDownloadCompleteSignal, which triggers the bundle download sequence. The
 * retry signals re-enter at either stage without repeating setup.
 */
using BravoNor.Application;
using strange.extensions.command.api;
using strange.extensions.injector.api;
using strange.extensions.reflector.impl;
using static BravoNor.Application.AppContext;
using BravoNor.CopernicusEvents;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.Multiplayer.Config;
using BravoNor.NetworkRequest;
using BravoNor.Common.AssetBundles;

namespace BravoNor.ContentDelivery
{
    public class ContentDeliveryBinder : MvcsContextBinder
    {
        public ContentDeliveryBinder()
        {
        }

        /// <summary>
        /// Returns a new binder on every call rather than a shared instance.
        /// </summary>
        public static ContentDeliveryBinder GetInstance()
        {
            return new ContentDeliveryBinder();
        }

        /// <summary>
        /// The AssetBundlePrefs branches below are evaluated once, while this runs, so changing
        /// those preferences afterwards does not alter what is already bound.
        /// </summary>
        override public void BindInjections(IInjectionBinder injectionBinder)
        {
            injectionBinder.Bind<ResourceTracker>()
                .ToSingleton()
                .CrossContext();

            injectionBinder.Bind<ResourceCache>()
                .To<HeroesResourceCache>()
                .ToSingleton()
                .CrossContext();

            // Bound under the ResourceLoader name, so an injection point must request that name to
            // receive UnityResourceInstantiator.
            injectionBinder.Bind<ResourceInstantiator>()
                .To<UnityResourceInstantiator>()
                .ToSingleton()
                .ToName(AppRootBindingNames.ResourceLoader)
                .CrossContext();

            // When asset bundle download is disabled, no AssetBundleUriCreatorInterface binding is
            // made here at all. Otherwise the preference picks between
            // CustomAssetBundleUriProvider and GatsHttpAssetBundleUriCreator.
            if (!AssetBundlePrefs.DisableAssetBundleDownload)
            {
                if (AssetBundlePrefs.UseCustomAssetBundleDownloadServer)
                {
                    injectionBinder.Bind<AssetBundleUriCreatorInterface>().To<CustomAssetBundleUriProvider>().ToSingleton().CrossContext();
                }
                else
                {
                    injectionBinder.Bind<AssetBundleUriCreatorInterface>().To<GatsHttpAssetBundleUriCreator>().ToSingleton().CrossContext();
                }
            }

            injectionBinder.Bind<ResourceLoader>().To<IdInterpreterLoader>().ToSingleton().CrossContext();

            injectionBinder.Bind<CardAssetUnloader>().ToSingleton().CrossContext();

            injectionBinder.Bind<HeroAssetUnloader>().ToSingleton().CrossContext();

            injectionBinder.Bind<BoardAssetUnloader>().ToSingleton().CrossContext();

            injectionBinder.Bind<AssetBundleManager>().ToSingleton().CrossContext();
            injectionBinder.Bind<UnityResourceLoader>().ToSingleton().CrossContext();

            injectionBinder.Bind<BytesLoader>().To<ResourceBytesLoader>().ToSingleton().CrossContext();

            injectionBinder.Bind<AssetBundleCacheInterface>().To<UnityAssetBundleCache>().ToSingleton().CrossContext();

            injectionBinder.Bind<AssetBundleHeap>().ToSingleton().CrossContext();

            // With simulated bundles, asset paths come from AssetDatabasePathProvider instead of
            // AssetBundlePathProvider. Both are bound to the same interface, so consumers see no
            // difference.
            if (AssetBundlePrefs.SimulateBundles)
            {
                injectionBinder.Bind<AssetPathProviderInterface>().To<AssetDatabasePathProvider>().ToSingleton().CrossContext();
            }
            else
            {
                injectionBinder.Bind<AssetPathProviderInterface>().To<AssetBundlePathProvider>().ToSingleton().CrossContext();
            }
                
            injectionBinder.Bind<ManifestVersion>().To<ManifestVersion>().ToSingleton().CrossContext();

            injectionBinder.Bind<AssetBundleInfoProvider>().To<UnityAssetBundleInfoProvider>().ToSingleton().CrossContext();

            // Asset Bundle Download Process
            injectionBinder.Bind<StartAssetBundleDownloadProcessSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<ManifestDownloadStartSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ManifestDownloadCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<ManifestDownloadErrorSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<AssetBundleDownloadBeginSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadFailedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<AssetBundleDownloadDebugInfoSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<SignalMemorial>().ToSingleton().CrossContext();

            injectionBinder.Bind<AllAssetBundleDownloadsFinishedSignal>().ToSingleton().CrossContext();

            injectionBinder.Bind<StreamingAssetsUriCreator>().To<StreamingAssetsUriCreator>().ToSingleton().CrossContext();
            injectionBinder.Bind<AssetBundleDownloadManagerConfigurationProviderInterface>().To<GatsAssetBundleDownloadManagerConfigurationProvider>().ToSingleton().CrossContext();
            injectionBinder.Bind<PlayerPrefsInterface>().To<UnityPlayerPrefs>().ToSingleton().CrossContext();
            // These three bindings have no ToSingleton, unlike the others, so StrangeIoC creates a
            // new instance for each injection. A ManifestUpdater's CompleteSignal and its
            // listeners therefore belong to whichever instance a command received.
            injectionBinder.Bind<ManifestUpdater>().CrossContext();
            injectionBinder.Bind<UnityManifestLoader>().CrossContext();
            injectionBinder.Bind<AssetPathsManifestLoader>().CrossContext();
        }

        override public void BindCommands(ICommandBinder commandBinder)
        {
            // InSequence starts each command only after the previous one finishes, including
            // retained commands that release later, so all setup completes before any manifest
            // step starts.
            ICommandBinding rootBinding = commandBinder.Bind<StartAssetBundleDownloadProcessSignal>().InSequence();
            BindSetupCommands(rootBinding);
            BindManifestDownloadCommands(rootBinding);

            // A manifest retry repeats only the manifest steps; the tracker, spinner, progress and
            // memorial setup commands are not run again.
            ICommandBinding retryManifestDownloadBinding = commandBinder.Bind<RetryManifestDownloadSignal>().InSequence();
            BindManifestDownloadCommands(retryManifestDownloadBinding);

            // Fired by the DispatchSignalCommand that ends the manifest steps; this binding is
            // what chains the manifest stage to the bundle download stage.
            ICommandBinding manifestDownloadCompleteBinding = commandBinder.Bind<ManifestDownloadCompleteSignal>().InSequence();
            manifestDownloadCompleteBinding
                .To<DownloadAndCacheAllAssetBundlesFromServerCommand>()
                .To<DispatchAssetBundleDownloadCompleteSignalCommand>();

            // A bundle retry skips the manifest steps entirely and goes straight to downloading
            // bundles and dispatching completion.
            ICommandBinding retryAssetBundleDownloadBinding = commandBinder.Bind<RetryAssetBundleDownloadSignal>().InSequence();
            retryAssetBundleDownloadBinding
                .To<DownloadAndCacheAllAssetBundlesFromServerCommand>()
                .To<DispatchAssetBundleDownloadCompleteSignalCommand>();
        }

        /// <summary>
        /// The download tracker is initialized first, so its listeners are in place before any
        /// later download step runs.
        /// </summary>
        private void BindSetupCommands(ICommandBinding binding)
        {
            binding
                .To<BravoNor.CopernicusEvents.InitializeCopernicusAssetBundleDownloadTrackerCommand>()
                .To<BravoNor.NetworkRequest.HideNetworkRequestSpinnerCommand>()
                .To<ShowAssetBundleDownloadProgressCommand>()
                .To<Application.CreateSignalMemorialCommand>();
        }
    
        /// <summary>
        /// Shared by the initial process and the manifest retry, so both run the same steps and end
        /// with the dispatch that starts the bundle stage.
        /// </summary>
        private void BindManifestDownloadCommands(ICommandBinding binding)
        {
            binding
                .To<LoadAssetBundleVersionMapCommand>()
                .To<CheckForManifestUpdatesCommand>()
                .To<LoadUnityManifestFromServerCommand>()
                .To<LoadAssetPathsManifestCommand>()
                .To<DispatchSignalCommand<ManifestDownloadCompleteSignal>>();
        }
    }
}
