/*
 * Loads the versioned asset paths manifest during startup and installs it in the asset path
 * provider. A null result runs the failure behaviour and fails the command. The base version
 * dispatches a manifest download error naming the cache path, while the exception-throwing
 * subclass aborts with an exception instead.
 */
using System;
using BravoNor.Application;
using BravoNor.ContentDelivery;
using BravoNor.Common;

namespace BravoNor.Game
{
    public class LoadAssetPathsManifestCommand : TimedCommand
    {
        [Inject]
        public AssetPathsManifestLoader AssetPathsManifestLoader { private get; set; }

        [Inject]
        public AssetPathProviderInterface AssetPathProvider { private get; set; }

        [Inject]
        public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }

        [Inject]
        public FilePaths FilePaths { private get; set; }
        
        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }

        protected virtual void PerformFailureBehavior()
        {
            // The error uses code 0 and the cache path for the current manifest version.
            var version = ManifestVersion.Read();
            var manifestLocalCachePath = FilePaths.GetAssetBundlePathsManifestLocalCachePath(version);

            ManifestDownloadErrorSignal.Dispatch(
                new AssetBundleDownloadErrorEventArgs(manifestLocalCachePath, 
                    "Couldn't load cached version.", 
                    0));
        }

        protected override void OnExecute()
        {
            int manifestFileVersion = ManifestVersion.Read();

            BravoNor.Common.AssetPathsManifest assetPathsManifest = 
                AssetPathsManifestLoader.LoadManifest(manifestFileVersion);

            if (assetPathsManifest == null)
            {
                // The failure behaviour runs before Fail so the error is dispatched first. In the
                // throwing subclass, the exception leaves OnExecute and Fail is never reached.
                PerformFailureBehavior();
                Fail();
                return;
            }

            AssetPathProvider.SetAssetPathsManifest(assetPathsManifest);
        }
    }

    public class ExceptionThrowingLoadAssetPathsManifestCommand : LoadAssetPathsManifestCommand
    {
        protected override void PerformFailureBehavior()
        {
            throw new Exception("Loading asset paths manifest from bootstrap failed. This build is unusable.");
        }
    }
}
