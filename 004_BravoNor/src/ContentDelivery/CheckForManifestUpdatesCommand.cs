/*
 * Checks for a newer asset bundle manifest as a command that can finish asynchronously. The
 * command retains itself, then branches. With no network it releases if a local manifest exists
 * and otherwise fails and throws. With network it starts ManifestUpdater and waits for its
 * CompleteSignal. On completion a non-null version is written to ManifestVersion and the command
 * is released; a null version dispatches ManifestDownloadErrorSignal and fails.
 */
using System;
using BravoNor.Application;
using BravoNor.Cheats;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.ContentDelivery
{
    public class CheckForManifestUpdatesCommand : TimedCommand
    {
        [Inject]
        public ManifestUpdater ManifestUpdater { private get; set; }

        [Inject]
        public ManifestVersion ManifestVersion { private get; set; }
        [Inject]
        public AssetBundleUriCreatorInterface UriCreator { private get; set; }
        [Inject]
        public NimbleNetwork NimbleNetwork { private get; set; }
        [Inject]
        public ManifestDownloadErrorSignal ManifestDownloadErrorSignal { private get; set; }

        protected override void OnExecute()
        {
            // Retain keeps the command alive until the asynchronous callback. Every branch ends in
            // Release or Fail.
            Retain();

            if (NimbleNetwork.GetNetworkStatus() != NimbleBridge_Network.NimbleBridge_Network_Status.STATUS_OK)
            {
                if (ManifestUpdater.SomeManifestExistsLocally(UriCreator))
                {
                    Release();
                }
                else
                {
                    Fail();
                    // Fail is called before the throw, so the command is already marked failed
                    // when the exception reaches whatever executed it.
                    throw new System.Exception("Not connected to the internet and without usable local manifest data.");
                }
            }
            else
            {
                ManifestUpdater.CompleteSignal.AddListener(OnManifestUpdaterComplete);
                ManifestUpdater.UpdateManifest(UriCreator);
            }
        }

        private void OnManifestUpdaterComplete(int? newVersion, AssetBundleDownloadErrorEventArgs args)
        {
            // The listener is removed first so a later CompleteSignal dispatch does not run this
            // handler again.
            ManifestUpdater.CompleteSignal.RemoveListener(OnManifestUpdaterComplete);

            if (newVersion != null)
            {
                ManifestVersion.Write(newVersion.Value.ToString());
                Release();
            }
            else
            {
                ManifestDownloadErrorSignal.Dispatch(args);
                Fail();
            }
        }
    }
}
