/*
 * Copies the audio banks in the streaming-banks asset bundle to a cache folder under the
 * persistent data path, as a timed startup command. The copy runs only when no version file exists
 * or its saved hash differs from the manifest's hash for that bundle. After copying, the new hash
 * is written so later runs skip the work, and the elapsed time goes to the automation server data.
 */
using System;
using System.IO;
using BravoNor.Application;
using BravoNor.AutomationServer;
using BravoNor.Common;
using BravoNor.Engine;
using BravoNor.Progression;
using UnityEngine;

namespace BravoNor.Utilities
{
    public class CopyStreamingAudioFromAssetBundleCommand : TimedCommand
    {
        private static readonly string CacheDir = string.Format("{0}/streaming_audio/", UnityEngine.Application.persistentDataPath);
        private static readonly string VersionFile = CacheDir + "version";
        private static readonly string StreamingBankBundle = "audio/streaming_banks";

        [Inject]
        public AssetBundleHeap AssetBundleHeap { private get; set; }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        [Inject]
        public AutomationServerData AutomationServerData { private get; set; }

        protected override void OnExecute()
        {
            // When the pref disables copying, the command returns before timing, so no duration is
            // recorded.
            if (AssetBundlePrefs.DisableStreamingAudioCopy) return;

            var startTime = Time.realtimeSinceStartup;
            if (ShouldCopyStreamingBanks())
            {
                CopyStreamingBanks();
            }

            AutomationServerData.CopyStreamingAudioFromAssetBundleDuration = Time.realtimeSinceStartup - startTime;
        }

        private bool ShouldCopyStreamingBanks()
        {
            if (!File.Exists(VersionFile))
            {
                return true;
            }

            var cachedHash = Hash128.Parse(File.ReadAllText(VersionFile));
            var actualHash = ComputeHash();
            // Hashes are compared in their string form, the same form that CopyStreamingBanks
            // writes to the version file.
            return cachedHash.ToString() != actualHash.ToString();
        }

        private Hash128 ComputeHash()
        {
            if (AssetBundleHeap.Manifest == null)
            {
                Logger.LogError("AUDIO",
                    "Can't copy streaming assets due to no AssetBundleManifest!");
                // With no manifest the error is logged and the default Hash128 is returned.
                return default(Hash128);
            }

            // get the manifest hash for the bundle
            return AssetBundleHeap.Manifest.GetAssetBundleHash(StreamingBankBundle);
        }

        private void CopyStreamingBanks()
        {
            var bundle = AssetBundleHeap.GetBundle(StreamingBankBundle, AssetBundleHeap.LoadingPermission.Allowed);
            if (bundle == null)
            {
                Logger.LogError("AUDIO", "Couldn't load streaming banks asset bundle!");
                return;
            }

            var assets = bundle.GetAllAssetNames();
            CopyAssetsToCache(assets, asset => bundle.LoadAsset(asset) as TextAsset);

            AssetBundleHeap.ReleaseBundle(StreamingBankBundle);
            // Written last, after copying and releasing the bundle, so a run that throws partway
            // keeps the old version and copies again next time.
            File.WriteAllText(VersionFile, ComputeHash().ToString());
        }

        private void CopyAssetsToCache(string[] assetPaths, Func<string, TextAsset> loadFn)
        {
            Directory.CreateDirectory(CacheDir);
            for (var i = 0; i < assetPaths.Length; i++)
            {
                var bank = loadFn(assetPaths[i]);
                // Unity's object truth test fails for null, so assets that are missing or are not
                // TextAssets are logged and skipped.
                if (!bank)
                {
                    Logger.LogError("AUDIO", string.Format("Couldn't load TextAsset for {0}", assetPaths[i]));
                    continue;
                }

                // Each bank lands in the cache under its file name without the extension, e.g.
                // audio/Music.bank.bytes becomes Music.bank.
                var bankPath = CacheDir + Path.GetFileNameWithoutExtension(assetPaths[i]);
                Logger.LogVerbose("AUDIO", string.Format("Copying {0} to {1}", assetPaths[i], bankPath));
                File.WriteAllBytes(bankPath, bank.bytes);
            }
        }
    }
}
