/*
 * Chooses the asset bundle version for this build. It downloads a mapping file from the configured
 * endpoint and looks up the current bundle version in it. The chosen asset version goes into
 * CurrentAssetVersion and is saved to player prefs. When offline or the request fails, it falls
 * back to the saved version, but only if the version was saved for this same bundle version.
 * Otherwise it dispatches an error signal and fails. The command ends with exactly one Release or
 * Fail on each path.
 */
using System;
using BravoNor.Common;
using BravoNor.ContentDelivery;
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Multiplayer.Config;
using BravoNor.Multiplayer.Networking;
using UnityEngine;

namespace BravoNor.Game
{
    public class LoadAssetBundleVersionMapCommand : BravoNor.Application.TimedCommand
    {
        private const string ASSET_VERSION_MAPPING_FILE = "AssetVersionAssociations.txt";
        /// <summary>
        /// These two keys are saved together, so a saved asset version is only reused when the
        /// saved bundle version matches.
        /// </summary>
        public const string LAST_KNOWN_ASSET_VERSION_KEY = "LastKnownAssetVersion";
        public const string LAST_KNOWN_BUNDLE_VERSION_KEY = "LastKnownBundleVersion";

        [Inject]
        public AssetBundleDownloadManagerConfigurationProviderInterface DownloadConfiguration { private get; set; }

        [Inject]
        public WebRequestProcessor WebRequestProcessor { private get; set; }

        [Inject]
        public WebRequestFactory WebRequestFactory { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public ManifestDownloadStartSignal ManifestDownloadStartSignal { private get; set; }

        [Inject]
        public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }
        
        [Inject]
        public NimbleNetwork NimbleNetwork { private get; set; }
        
        [Inject]
        public BuildInfoProvider BuildInfoProvider { private get; set; }
        
        [Inject]
        public PlayerPrefsInterface PlayerPrefsInterface { private get; set; }

        /// <summary>
        /// This is used for the saved key and the offline comparison; matching against the
        /// downloaded map reads CurrentBundleVersion directly.
        /// </summary>
        public virtual string GetBundleVersion()
        {
            return CurrentBundleVersion.Version;
        }

        protected override void OnExecute()
        {
            var url = DownloadConfiguration.GetServerEndpointUri() + "/" + ASSET_VERSION_MAPPING_FILE;

            // When the network status is not OK, no request is made and the saved-version fallback
            // is tried at once, with error code 0.
            if (NimbleNetwork.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
            {
                var args = new AssetBundleDownloadErrorEventArgs(url, "Offline and no previously known version.", 0);
                HandleOffline(args);
                return;
            }
            
            // Paired with the Release or Fail that the request callbacks call later.
            Retain();
            
            ManifestDownloadStartSignal.Dispatch();
            
            DownloadFile(url);
        }

        public void DownloadFile(string path)
        {
            var webRequest = WebRequestFactory.CreateStringGetRequest(path, HandleRequestSuccess, HandleRequestFailure);
            WebRequestProcessor.Process(webRequest);
        }

        private void HandleRequestSuccess(string response)
        {
            // The map goes from bundle version to asset version, so the entry for the running
            // bundle version gives the asset version to use.
            var map = AssetVersionMapReader.ReadFile(response);
            string currentAppVersion = CurrentBundleVersion.Version;
            foreach (var pair in map)
            {
                if (pair.Key == currentAppVersion)
                {
                    CurrentAssetVersion.Version = pair.Value;
                    Logger.LogVerbose("RESOURCE_LOADING", String.Format("Using asset bundle version {0} for app version {1}", pair.Value, pair.Key));
                    
                    PlayerPrefsInterface.SetString(LAST_KNOWN_ASSET_VERSION_KEY, CurrentAssetVersion.Version);
                    PlayerPrefsInterface.SetString(LAST_KNOWN_BUNDLE_VERSION_KEY, GetBundleVersion());
                    // Saves only after a successful match, so a later offline start can reuse this
                    // pairing.
                    PlayerPrefsInterface.Save();
                    
                    Release();
                    return;
                }
            }

            var buildEnv = BuildInfoProvider.GetBuildEnvironment();
            // In INTERNAL and PAT builds a missing mapping is an error. Other builds fall through
            // to the "Latest" version.
            if (buildEnv == BuildEnvironment.INTERNAL || buildEnv == BuildEnvironment.PAT)
            {
                ManifestDownloadErrorSignal.Dispatch(new AssetBundleDownloadErrorEventArgs("AssetVersionAssociation.txt", "No matching version."));
                Fail();
            }
            else
            {
                CurrentAssetVersion.Version = "Latest";
                Logger.LogVerbose("RESOURCE_LOADING", "Using asset bundle version Latest");
                Release();
            }
        }
        
        private void HandleRequestFailure(ServerErrorResponseDto errorDto)
        {
            // A failed request is handled like being offline, so a saved version for this build
            // still lets loading continue.
            HandleOffline(new AssetBundleDownloadErrorEventArgs(errorDto.RequestedUrl, errorDto.ErrorDetail, (int) errorDto.ErrorCode));
        }

        private void HandleOffline(AssetBundleDownloadErrorEventArgs proposedFailureArgs)
        {
            string lastKnownAssetVersion = this.PlayerPrefsInterface.GetString(LAST_KNOWN_ASSET_VERSION_KEY);
            string lastKnownBundleVersion = this.PlayerPrefsInterface.GetString(LAST_KNOWN_BUNDLE_VERSION_KEY);
            string currentBundleVersion = GetBundleVersion();
            // A saved version is rejected if either key is missing, which Unity's PlayerPrefs
            // returns as an empty string, or if it was saved for a different bundle version.
            if (string.IsNullOrEmpty(lastKnownAssetVersion) || string.IsNullOrEmpty(lastKnownBundleVersion) || lastKnownBundleVersion != currentBundleVersion)
            {
                Logger.LogError("RESOURCE_LOADING", $"Offline and no last good version for: {currentBundleVersion}.");
                ManifestDownloadErrorSignal.Dispatch(proposedFailureArgs);
                Fail();
            }
            else
            {
                var log = $"Falling back to saved asset version: {lastKnownAssetVersion} while offline with CurrentBundleVersion: {currentBundleVersion}";
                Logger.LogVerbose("RESOURCE_LOADING", log);
                // The asset version is reused without being saved again.
                CurrentAssetVersion.Version = lastKnownAssetVersion;
                Release();
            }
        }
    }
}
